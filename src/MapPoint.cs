/*
 * Builds a grid map from MapFilePath at Start and shows it as one GUIPlanePath prefab instance per
 * cell, each parented under this object. In Update, a left click on an object tagged "Plane"
 * records the source map position and marks the clicked cell with PathPointFree, and a right click
 * does the same for the target with PathPointNoFree. The remaining methods use source and target
 * to ask Map for a path or a corrected position and place markers at the results. Every marker is
 * scaled to Map.CellLen / 10000.
 */
using UnityEngine;
using System.Collections.Generic;
using ZennoNo;


public class MapPoint : MonoBehaviour
{
    public string MapFilePath = string.Empty;
    public Map Map;
    private List<List<GUIPlane>> cellObjList = new List<List<GUIPlane>>();
    private GameObject planeObj;
    private LogicVector3 source;
    private LogicVector3 target;

    void Start()
    {
        Map = new Map();
        Map.CreateMapMaskInfo(MapFilePath);
        Map.InitCellMaskInfo();
        Map.CreateAStar();
        Map.CreateMapOper();
        // InitObjList must come before CreateGUIMap, which reads cellObjList by row index.
        InitObjList();
        CreateGUIMap();
    }

    void Update()
    {
        //选择开始点
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 screenPos = Input.mousePosition;
            Ray ray = Camera.main.ScreenPointToRay(screenPos);
            RaycastHit rayCastHit;
            if (Physics.Raycast(ray, out rayCastHit) && rayCastHit.collider.gameObject.CompareTag("Plane"))
            {
                LOGHelper.LogWarning("左键按下");
                // source is recorded even if no cell is found; in that case the marker keeps the
                // prefab's default position. Markers from earlier clicks are not removed.
                source = Map.GetMapPosByWorldPos(rayCastHit.point);
                Cell sourceCell = Map.GetCellByWorldPos(rayCastHit.point);
                var sourceObj = Resources.Load("moba/Map/prefab/PathPointFree");
                GameObject goPlane = GameObject.Instantiate(sourceObj) as GameObject;
                Transform planeTran = goPlane.transform;
                planeTran.parent = this.transform;
                if (sourceCell != null)
                {
                    planeTran.position = sourceCell.CellPos.ToFloat();
                }

                // For example, a CellLen of 5000 gives a uniform scale of 0.5.
                planeTran.localScale = Vector3.one * Map.CellLen / 10000;
            }
        }
        //选择结束点
        if (Input.GetMouseButtonDown(1))
        {
            Vector3 screenPos = Input.mousePosition;
            Ray ray = Camera.main.ScreenPointToRay(screenPos);
            RaycastHit rayCastHit;
            if (Physics.Raycast(ray, out rayCastHit) && rayCastHit.collider.gameObject.CompareTag("Plane"))
            {
                LOGHelper.LogWarning("右键按下");
                Cell targetCell = Map.GetCellByWorldPos(rayCastHit.point);
                target = Map.GetMapPosByWorldPos(rayCastHit.point);
                var targetObj = Resources.Load("moba/Map/prefab/PathPointNoFree");
                GameObject goPlane = GameObject.Instantiate(targetObj) as GameObject;
                Transform planeTran = goPlane.transform;
                planeTran.parent = this.transform;
                if (targetCell != null)
                {
                    planeTran.position = targetCell.CellPos.ToFloat();
                }
                planeTran.localScale = Vector3.one * Map.CellLen / 10000;
            }
        }
    }

    /// <summary>
    /// Clearing first keeps repeated calls from stacking rows; afterwards there is exactly one
    /// empty list per row.
    /// </summary>
    private void InitObjList()
    {
        for (int i = 0; i < cellObjList.Count; ++i)
        {
            cellObjList[i].Clear();
        }
        cellObjList.Clear();
        for (int i = 0; i < Map.RowNum; ++i)
        {
            List<GUIPlane> tempObjList = new List<GUIPlane>();
            cellObjList.Add(tempObjList);
        }
    }

    /// <summary>
    /// 根据建立的Map数据创建GUIMap.
    /// </summary>
    private void CreateGUIMap()
    {
        // The prefab is loaded again for every cell, and the instance's GUIPlane gets its row,
        // column, area index and mask flag.
        for (int i = 0; i < Map.RowNum; ++i)
        {
            List<GUIPlane> tempObjList = cellObjList[i];
            for (int j = 0; j < Map.ColumnNum; ++j)
            {
                var obj = Resources.Load("moba/Map/prefab/GUIPlanePath");
                GameObject goPlane = GameObject.Instantiate(obj) as GameObject;
                Transform planeTran = goPlane.transform;
                planeTran.parent = this.transform;
                planeTran.position = Map.cellInfoList[i][j].CellPos.ToFloat();
                planeTran.localScale = Vector3.one * Map.CellLen / 10000;
                GUIPlane guiPlane = goPlane.GetComponent<GUIPlane>();
                if (guiPlane != null)
                {
                    guiPlane.InitGUIPlaneInfo(i, j, Map.cellInfoList[i][j].AreaIndex, Map.cellInfoList[i][j].MaskFlag);
                }
                // A null guiPlane is still added, so index j in each row keeps matching the
                // column.
                tempObjList.Add(guiPlane);
            }
        }
    }

    #region 测试路径是否可行
    private void ShowPath()
    {
        List<LogicVector3> path = new List<LogicVector3>();
        Map.GetGoodPath(source, target, ref path, true);

        // Logging runs before drawing because DrawPath removes the first point from this same
        // list.
        DebugPath(ref path);

        DrawPath(ref path);
    }

    private void DrawPath(ref List<LogicVector3> path)
    {
        // The first point is skipped and only the points after it are drawn; an empty path makes
        // RemoveAt throw.
        path.RemoveAt(0);
        for (int i = 0; i < path.Count; ++i)
        {
            var obj = Resources.Load("moba/Map/prefab/PathPointNoFree");
            GameObject goPlane = GameObject.Instantiate(obj) as GameObject;
            Transform planeTran = goPlane.transform;
            planeTran.parent = this.transform;
            planeTran.position = path[i].ToFloat();
            planeTran.localScale = Vector3.one * Map.CellLen / 10000;
        }
    }

    private void DebugPath(ref List<LogicVector3> path)
    {
        LOGHelper.Log("源点  source.x = ", source.x.ToString(), " source.z = ", source.z.ToString(), " source.y = ", source.y.ToString());
        LOGHelper.Log("目标点 target.x = ", target.x.ToString(), " target.z = ", target.z.ToString(), " target.y = ", target.y.ToString());
        for (int i = 0; i < path.Count; ++i)
        {
            LOGHelper.Log("path  path[].x = ", path[i].x.ToString(), " path[].z = ", path[i].z.ToString(), " path[].y = ", path[i].y.ToString());
        }
    }

    private void ShowCorrectTargetPos()
    {
        var sourceCell = Map.MapOper.FindCorrectSecondPos(source, target, true);
        // A null result only logs a warning and places no marker.
        if (sourceCell == null)
        {
            LOGHelper.LogWarning("返回的是空值");
            return;
        }
        var obj = Resources.Load("moba/Map/prefab/PathPointNoFree");
        GameObject goPlane = GameObject.Instantiate(obj) as GameObject;
        Transform planeTran = goPlane.transform;
        planeTran.parent = this.transform;
        planeTran.position = sourceCell.CellPos.ToFloat();
        planeTran.localScale = Vector3.one * Map.CellLen / 10000;
    }
    #endregion
}
