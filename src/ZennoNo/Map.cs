using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace ZennoNo
{
	/// <summary>
	/// The battle map as a grid of cells read from a mask file, with path finding over the free
	/// cells. The file's first line is "rows columns cellLen originX originZ" (D4 units), then one
	/// line per row with a digit per cell: 0 free, anything else blocked (the digit is kept as the
	/// cell's mask); an optional second block of the same shape gives the area index per cell.
	/// </summary>
	public class Map
	{
		public int RowNum;
		public int ColumnNum;
		public int CellLen = 10000;
		public LogicVector3 Origin;
		public List<List<Cell>> cellInfoList = new List<List<Cell>>();
		public MapOper MapOper;
		private string[] m_maskLines = new string[0];
		private AStar m_aStar;

		public void CreateMapMaskInfo(string path)
		{
			string file = Path.IsPathRooted(path) ? path : Application.dataPath + "/" + path;
			if (string.IsNullOrEmpty(path) || !File.Exists(file))
			{
				LOGHelper.LogError("Map: no mask file ", path);
				return;
			}
			string[] lines = File.ReadAllLines(file);
			string[] head = lines[0].Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
			RowNum = int.Parse(head[0]);
			ColumnNum = int.Parse(head[1]);
			CellLen = int.Parse(head[2]);
			Origin = new LogicVector3(head.Length > 3 ? int.Parse(head[3]) : 0, 0, head.Length > 4 ? int.Parse(head[4]) : 0);
			m_maskLines = new string[lines.Length - 1];
			System.Array.Copy(lines, 1, m_maskLines, 0, m_maskLines.Length);
		}

		public void InitCellMaskInfo()
		{
			cellInfoList.Clear();
			for (int i = 0; i < RowNum; ++i)
			{
				List<Cell> row = new List<Cell>();
				for (int j = 0; j < ColumnNum; ++j)
				{
					Cell cell = new Cell();
					cell.Row = i;
					cell.Column = j;
					cell.CellPos = new LogicVector3(Origin.x + j * CellLen + CellLen / 2, 0, Origin.z + i * CellLen + CellLen / 2);
					cell.MaskFlag = Digit(i, j);
					cell.AreaIndex = Digit(RowNum + i, j);
					row.Add(cell);
				}
				cellInfoList.Add(row);
			}
		}

		private int Digit(int line, int column)
		{
			if (line < m_maskLines.Length && column < m_maskLines[line].Length && char.IsDigit(m_maskLines[line][column]))
			{
				return m_maskLines[line][column] - '0';
			}
			return 0;
		}

		public void CreateAStar()
		{
			m_aStar = new AStar(this);
		}

		public void CreateMapOper()
		{
			MapOper = new MapOper(this);
		}

		public Cell GetCell(int row, int column)
		{
			if (row < 0 || row >= RowNum || column < 0 || column >= ColumnNum)
			{
				return null;
			}
			return cellInfoList[row][column];
		}

		public Cell GetCellByMapPos(LogicVector3 pos)
		{
			int column = (pos.x - Origin.x) / CellLen;
			int row = (pos.z - Origin.z) / CellLen;
			if (pos.x < Origin.x || pos.z < Origin.z)
			{
				return null;
			}
			return GetCell(row, column);
		}

		public LogicVector3 GetMapPosByWorldPos(Vector3 worldPos)
		{
			return LogicVector3.FromFloat(worldPos);
		}

		public Cell GetCellByWorldPos(Vector3 worldPos)
		{
			return GetCellByMapPos(GetMapPosByWorldPos(worldPos));
		}

		/// <summary>
		/// The path from source to target over free cells: source, the centres of the cells
		/// between, and target. Empty when either end is off the map or no path exists.
		/// </summary>
		public bool GetGoodPath(LogicVector3 source, LogicVector3 target, ref List<LogicVector3> path, bool smooth)
		{
			path.Clear();
			Cell from = GetCellByMapPos(source);
			Cell to = GetCellByMapPos(target);
			if (from == null || to == null || m_aStar == null)
			{
				return false;
			}
			List<Cell> cells = m_aStar.FindPath(from, to);
			if (cells == null)
			{
				return false;
			}
			path.Add(source);
			for (int i = 1; i < cells.Count - 1; i++)
			{
				path.Add(cells[i].CellPos);
			}
			path.Add(target);
			return true;
		}
	}

	/// <summary>
	/// Corrections of move targets on a map.
	/// </summary>
	public class MapOper
	{
		private readonly Map m_map;

		public MapOper(Map map)
		{
			m_map = map;
		}

		/// <summary>
		/// The free cell nearest to target (target's own cell when free); with preferSource, ties
		/// go to the cell nearer to source. Null when the map has no free cell.
		/// </summary>
		public Cell FindCorrectSecondPos(LogicVector3 source, LogicVector3 target, bool preferSource)
		{
			Cell best = null;
			long bestDist = long.MaxValue;
			long bestSrc = long.MaxValue;
			for (int i = 0; i < m_map.RowNum; i++)
			{
				for (int j = 0; j < m_map.ColumnNum; j++)
				{
					Cell cell = m_map.cellInfoList[i][j];
					if (!cell.IsFree())
					{
						continue;
					}
					long d = (cell.CellPos - target).magnitudeSq;
					long s = (cell.CellPos - source).magnitudeSq;
					if (d < bestDist || (d == bestDist && preferSource && s < bestSrc))
					{
						best = cell;
						bestDist = d;
						bestSrc = s;
					}
				}
			}
			return best;
		}
	}

	/// <summary>
	/// A* over the map's free cells, eight neighbours, no corner cutting past blocked cells.
	/// </summary>
	public class AStar
	{
		private readonly Map m_map;

		public AStar(Map map)
		{
			m_map = map;
		}

		public List<Cell> FindPath(Cell from, Cell to)
		{
			if (!from.IsFree() || !to.IsFree())
			{
				return null;
			}
			Dictionary<Cell, int> g = new Dictionary<Cell, int>();
			Dictionary<Cell, Cell> came = new Dictionary<Cell, Cell>();
			List<Cell> open = new List<Cell>();
			HashSet<Cell> closed = new HashSet<Cell>();
			g[from] = 0;
			open.Add(from);
			while (open.Count > 0)
			{
				Cell cur = open[0];
				for (int k = 1; k < open.Count; k++)
				{
					if (g[open[k]] + H(open[k], to) < g[cur] + H(cur, to))
					{
						cur = open[k];
					}
				}
				if (cur == to)
				{
					List<Cell> path = new List<Cell>();
					for (Cell c = to; c != null; c = came.ContainsKey(c) ? came[c] : null)
					{
						path.Insert(0, c);
					}
					return path;
				}
				open.Remove(cur);
				closed.Add(cur);
				for (int dr = -1; dr <= 1; dr++)
				{
					for (int dc = -1; dc <= 1; dc++)
					{
						Cell next = m_map.GetCell(cur.Row + dr, cur.Column + dc);
						if (next == null || next == cur || !next.IsFree() || closed.Contains(next))
						{
							continue;
						}
						if (dr != 0 && dc != 0 && (!m_map.GetCell(cur.Row + dr, cur.Column).IsFree() || !m_map.GetCell(cur.Row, cur.Column + dc).IsFree()))
						{
							continue;
						}
						int cost = g[cur] + (dr != 0 && dc != 0 ? 14 : 10);
						int old;
						if (!g.TryGetValue(next, out old) || cost < old)
						{
							g[next] = cost;
							came[next] = cur;
							if (!open.Contains(next))
							{
								open.Add(next);
							}
						}
					}
				}
			}
			return null;
		}

		private static int H(Cell a, Cell b)
		{
			int dr = System.Math.Abs(a.Row - b.Row);
			int dc = System.Math.Abs(a.Column - b.Column);
			return 10 * System.Math.Max(dr, dc) + 4 * System.Math.Min(dr, dc);
		}
	}
}
