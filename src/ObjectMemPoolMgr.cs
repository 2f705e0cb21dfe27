/*
 * Keeps one list per pooled skill request or response type and pairs each list with a New_ and a
 * Delete_ method. New_ takes the last object in its list, or builds one when the list is empty,
 * and sets its poolingIndex to -1. Delete_ appends the object and records its position. Because
 * objects only ever leave from the end, each pooled object's poolingIndex keeps matching its
 * position. Objects come back as they were left, because nothing here clears their other fields.
 */
using System.Collections.Generic;
using Moba.Skill;

/// <summary>
/// Pools of the skill requests and responses. A deleted object waits in its pool, at its
/// poolingIndex, until New_ hands it out again; an object handed out has poolingIndex -1.
/// </summary>
public class ObjectMemPoolMgr
{
	/// <summary>
	/// The shared instance. Its pools are instance fields, so an object deleted through another
	/// ObjectMemPoolMgr goes into that one's lists.
	/// </summary>
	public static ObjectMemPoolMgr Inst = new ObjectMemPoolMgr();

	/// <summary>
	/// Each list works as a stack, with its top at the last element.
	/// </summary>
	private List<BreakResponse> m_BreakResponsePool = new List<BreakResponse>();
	private List<SkillBatchHitResponse> m_SkillBatchHitResponsePool = new List<SkillBatchHitResponse>();
	private List<SWTRequest> m_SWTRequestPool = new List<SWTRequest>();
	private List<SWTResponse> m_SWTResponsePool = new List<SWTResponse>();
	private List<SkillFlashRequest> m_SkillFlashRequestPool = new List<SkillFlashRequest>();
	private List<SkillFlashResponse> m_SkillFlashResponsePool = new List<SkillFlashResponse>();
	private List<SkillHeroCloneRequest> m_SkillHeroCloneRequestPool = new List<SkillHeroCloneRequest>();
	private List<SkillHeroCloneResponse> m_SkillHeroCloneResponsePool = new List<SkillHeroCloneResponse>();
	private List<SkillMoveEndRequest> m_SkillMoveEndRequestPool = new List<SkillMoveEndRequest>();
	private List<SkillMoveEndResponse> m_SkillMoveEndResponsePool = new List<SkillMoveEndResponse>();
	private List<SkillMoveRequest> m_SkillMoveRequestPool = new List<SkillMoveRequest>();
	private List<SkillMoveResponse> m_SkillMoveResponsePool = new List<SkillMoveResponse>();
	private List<SyncChainRequest> m_SyncChainRequestPool = new List<SyncChainRequest>();
	private List<SyncChainRespone> m_SyncChainResponePool = new List<SyncChainRespone>();
	private List<SyncTargetsRequest> m_SyncTargetsRequestPool = new List<SyncTargetsRequest>();
	private List<SyncTargetsRespone> m_SyncTargetsResponePool = new List<SyncTargetsRespone>();

	/// <summary>
	/// Pops from the end so nothing shifts and the indexes of the remaining objects stay right. An
	/// empty pool builds a new object, which is why T needs a parameterless constructor. Example:
	/// from a pool of 3, the object at index 2 goes out and those at 0 and 1 stay.
	/// </summary>
	private static T Take<T>(List<T> pool) where T : new()
	{
		if (pool.Count == 0)
		{
			return new T();
		}
		T obj = pool[pool.Count - 1];
		pool.RemoveAt(pool.Count - 1);
		return obj;
	}

	// An object already in its pool is not added a second time.
	private static void Put<T>(List<T> pool, T obj, ref int poolingIndex)
	{
		// -1 is the only value that lets an object in, and New_ is what sets it.
		if (poolingIndex >= 0)
		{
			return;
		}
		// Recorded before Add, so it equals the new element's index: into a pool holding 4, the
		// object is stored at index 4.
		poolingIndex = pool.Count;
		pool.Add(obj);
	}

	public BreakResponse New_Moba_Skill_BreakResponse()
	{
		BreakResponse obj = Take(m_BreakResponsePool);
		// Set after Take even on a freshly built object, so its first Delete_ is accepted whatever
		// initial poolingIndex its type gives it.
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_BreakResponse(BreakResponse obj)
	{
		// Passes obj.poolingIndex by ref, so Put writes the position straight into the object.
		Put(m_BreakResponsePool, obj, ref obj.poolingIndex);
	}

	public SkillBatchHitResponse New_Moba_Skill_SkillBatchHitResponse()
	{
		// The same take-then-mark pattern as the BreakResponse pair; only the list differs.
		SkillBatchHitResponse obj = Take(m_SkillBatchHitResponsePool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SkillBatchHitResponse(SkillBatchHitResponse obj)
	{
		Put(m_SkillBatchHitResponsePool, obj, ref obj.poolingIndex);
	}

	public SWTRequest New_Moba_Skill_SWTRequest()
	{
		// An SWTRequest handed out twice without a Delete_ between would be two distinct objects,
		// because Take removes what it returns.
		SWTRequest obj = Take(m_SWTRequestPool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SWTRequest(SWTRequest obj)
	{
		Put(m_SWTRequestPool, obj, ref obj.poolingIndex);
	}

	public SWTResponse New_Moba_Skill_SWTResponse()
	{
		SWTResponse obj = Take(m_SWTResponsePool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SWTResponse(SWTResponse obj)
	{
		Put(m_SWTResponsePool, obj, ref obj.poolingIndex);
	}

	public SkillFlashRequest New_Moba_Skill_SkillFlashRequest()
	{
		SkillFlashRequest obj = Take(m_SkillFlashRequestPool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SkillFlashRequest(SkillFlashRequest obj)
	{
		Put(m_SkillFlashRequestPool, obj, ref obj.poolingIndex);
	}

	public SkillFlashResponse New_Moba_Skill_SkillFlashResponse()
	{
		SkillFlashResponse obj = Take(m_SkillFlashResponsePool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SkillFlashResponse(SkillFlashResponse obj)
	{
		Put(m_SkillFlashResponsePool, obj, ref obj.poolingIndex);
	}

	public SkillHeroCloneRequest New_Moba_Skill_SkillHeroCloneRequest()
	{
		// If the pool is empty, this builds a new SkillHeroCloneRequest instead of waiting for one
		// to come back.
		SkillHeroCloneRequest obj = Take(m_SkillHeroCloneRequestPool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SkillHeroCloneRequest(SkillHeroCloneRequest obj)
	{
		Put(m_SkillHeroCloneRequestPool, obj, ref obj.poolingIndex);
	}

	public SkillHeroCloneResponse New_Moba_Skill_SkillHeroCloneResponse()
	{
		SkillHeroCloneResponse obj = Take(m_SkillHeroCloneResponsePool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SkillHeroCloneResponse(SkillHeroCloneResponse obj)
	{
		Put(m_SkillHeroCloneResponsePool, obj, ref obj.poolingIndex);
	}

	public SkillMoveEndRequest New_Moba_Skill_SkillMoveEndRequest()
	{
		SkillMoveEndRequest obj = Take(m_SkillMoveEndRequestPool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SkillMoveEndRequest(SkillMoveEndRequest obj)
	{
		Put(m_SkillMoveEndRequestPool, obj, ref obj.poolingIndex);
	}

	public SkillMoveEndResponse New_Moba_Skill_SkillMoveEndResponse()
	{
		SkillMoveEndResponse obj = Take(m_SkillMoveEndResponsePool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SkillMoveEndResponse(SkillMoveEndResponse obj)
	{
		Put(m_SkillMoveEndResponsePool, obj, ref obj.poolingIndex);
	}

	public SkillMoveRequest New_Moba_Skill_SkillMoveRequest()
	{
		SkillMoveRequest obj = Take(m_SkillMoveRequestPool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SkillMoveRequest(SkillMoveRequest obj)
	{
		Put(m_SkillMoveRequestPool, obj, ref obj.poolingIndex);
	}

	public SkillMoveResponse New_Moba_Skill_SkillMoveResponse()
	{
		SkillMoveResponse obj = Take(m_SkillMoveResponsePool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SkillMoveResponse(SkillMoveResponse obj)
	{
		Put(m_SkillMoveResponsePool, obj, ref obj.poolingIndex);
	}

	public SyncChainRequest New_Moba_Skill_SyncChainRequest()
	{
		// Returns a reused SyncChainRequest with whatever target, flow and flag it held before, so
		// callers set every field they send.
		SyncChainRequest obj = Take(m_SyncChainRequestPool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SyncChainRequest(SyncChainRequest obj)
	{
		Put(m_SyncChainRequestPool, obj, ref obj.poolingIndex);
	}

	public SyncChainRespone New_Moba_Skill_SyncChainRespone()
	{
		SyncChainRespone obj = Take(m_SyncChainResponePool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SyncChainRespone(SyncChainRespone obj)
	{
		Put(m_SyncChainResponePool, obj, ref obj.poolingIndex);
	}

	public SyncTargetsRequest New_Moba_Skill_SyncTargetsRequest()
	{
		// The targets list of a reused SyncTargetsRequest is not emptied here.
		SyncTargetsRequest obj = Take(m_SyncTargetsRequestPool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SyncTargetsRequest(SyncTargetsRequest obj)
	{
		Put(m_SyncTargetsRequestPool, obj, ref obj.poolingIndex);
	}

	public SyncTargetsRespone New_Moba_Skill_SyncTargetsRespone()
	{
		SyncTargetsRespone obj = Take(m_SyncTargetsResponePool);
		obj.poolingIndex = -1;
		return obj;
	}

	public void Delete_Moba_Skill_SyncTargetsRespone(SyncTargetsRespone obj)
	{
		// Deleting the same object twice with no New_ in between does nothing the second time, as
		// in every pool here.
		Put(m_SyncTargetsResponePool, obj, ref obj.poolingIndex);
	}
}
