/*
 * Tracks the IIPS download tasks that are still pending and passes their completion events on.
 * addTask records each task ID that is started. OnDownloadSuccess and OnDownloadError remove the
 * ID, store a status text (and, for errors, the error code), then forward the event to the
 * NetResMgrImp component on the "CoreRoot" object when one exists. haveTask and the loading
 * coroutine report or wait on the pending set, and loading polls the data manager's callbacks
 * while it waits.
 */
using System.Collections;
using System.Collections.Generic;
using IIPSMobile;
using UnityEngine;


public class IIPSLoadCallback : IIPSMobileDownloadCallbackInterface
{
    public bool m_isDownloadSuccess;
    public uint m_errorCode;
    public IIPSMobileDataMgrInterface m_dataMgrInterface;
    public string m_text = string.Empty;
    /// <summary>
    /// IDs of downloads still pending; an empty set means there is nothing left to poll for.
    /// </summary>
    private HashSet<uint> m_taskIDSet = new HashSet<uint>();

    public void OnDownloadError(uint taskId,uint errorCode)
    {
        removeTaskID(taskId);
        m_errorCode = errorCode;
        string text = string.Format("download error.taskId: {0} error code: {1}",
                                              taskId,
                                              m_errorCode);
        m_text = text;

        LOGHelper.Log("OnDownloadError:", m_text);

		// The manager is looked up by object name on every event; with no "CoreRoot" object, or no
		// NetResMgrImp on it, the event only updates this object's fields.
		GameObject co_rootObj = GameObject.Find("CoreRoot");
		if (co_rootObj!=null)
		{
			NetResMgrImp net_res_mgr = co_rootObj.GetComponent<NetResMgrImp>();
			if (net_res_mgr!=null)
			{
                net_res_mgr.OnDownloadError(taskId, errorCode);
			}
		}

    }

    public void OnDownloadSuccess(uint taskId)
    {
        removeTaskID(taskId);

        m_isDownloadSuccess = true;
        string text = string.Format("download success.taskId: {0}", 
                                    taskId);
        m_text = text;
        
		GameObject co_rootObj = GameObject.Find("CoreRoot");
		if (co_rootObj!=null)
		{
			NetResMgrImp net_res_mgr = co_rootObj.GetComponent<NetResMgrImp>();
			if (net_res_mgr!=null)
			{
				net_res_mgr.OnDownloadSuccess(taskId);
			}
		}

    }

    private void removeTaskID(uint taskID)
    {
        // An ID that was never added, or was already removed, is only logged, so a repeated event
        // for one task changes nothing here.
        if (m_taskIDSet.Contains(taskID) == false)
        {
            LOGHelper.Log("[removeTaskID] m_taskIDSet.Contains(taskID) == false,taskID:",taskID.ToString());
            return;
        }
        m_taskIDSet.Remove(taskID);
    }

    public void addTask(uint taskID)
    {
        if (m_taskIDSet.Contains(taskID) == true)
        {
            LOGHelper.Log("[addTask] m_taskIDSet.Contains(taskID) == true,taskID:", taskID.ToString());
            return;
        }
        m_taskIDSet.Add(taskID);
    }

    public void OnDownloadProgress(uint taskId, DataDownloader.DownloadInfo info)
    {
        string text = string.Format("downloadSize:{0} needDownloadSize:{1} fileSize:{2}",
                                    info.downloadSize,
                                    info.needDownloadSize,
                                    info.fileSize);
        m_text = text;

        LOGHelper.Log("OnDownloadProgress:", m_text);
    }

    public IEnumerator loading()
    {
        // Stops as soon as any nonzero error code is stored, and nothing here clears it; otherwise
        // it polls about every 10 ms until the pending set is empty, and only waits if no data
        // manager was given.
        while (m_errorCode == 0)
        {
            if (m_taskIDSet.Count == 0)
                break;

            if (m_dataMgrInterface != null)
            {
                m_dataMgrInterface.PollCallBack();
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

	public bool haveTask()
	{
		return m_taskIDSet.Count != 0;
	}
}
