using System.Collections.Generic;
using System.Linq;
using JALBEREN;
using Moba;
using Moba.Skill;
using MOBAProtocol;
using ZennoNo;
using Xunit;

public class SkillTests
{
	/// <summary>
	/// The nodes get ids 1 to 3 in list order, which the clone test relies on when it expects index
	/// i to carry id i + 1.
	/// </summary>
	private static SkillFlow MakeTemplate()
	{
		SkillFlow template = new SkillFlow();
		template.nodes.Add(new HurtNode { iId = 1, strNodeName = "hurt", behitName = "enemy", phase = 2, graphicObjPath = "Fx/Hit", timeLen = 1.5f, output = true });
		template.nodes.Add(new ActorCopy { iId = 2, mCallerVarName = "caller", mLiveTime = 8f, mPhase = 1, mDistanceRadius = 3f });
		template.nodes.Add(new PVCGuideAims { iId = 3, mActorName = "hero", mBaseResId = 77, mDirEffect = "Fx/Dir" });
		return template;
	}

	[Fact]
	public void FlowFromTemplateClonesEachNodeByItsOwnType()
	{
		TestGame.Start();
		// Destroying any leftover battle empties the flow manager, so the count below reflects
		// only the flow built here.
		BattleDriver.Instance.DestroyBattle();
		SkillFlow template = MakeTemplate();
		SkillFlow flow = new SkillFlow(template);
		// Building a flow from a template registers it with the battle's flow manager, so the
		// count is 1.
		Assert.Equal(1, BattleDriver.Instance.skillFlowMgr.GetSkillFlowNum());

		Assert.Equal(3, flow.nodes.Count);
		HurtNode hurt = Assert.IsType<HurtNode>(flow.nodes[0]);
		ActorCopy copy = Assert.IsType<ActorCopy>(flow.nodes[1]);
		PVCGuideAims aims = Assert.IsType<PVCGuideAims>(flow.nodes[2]);
		for (int i = 0; i < 3; i++)
		{
			// Each node is a new object of the source's type, yet it keeps a reference to its
			// source in template.
			Assert.NotSame(template.nodes[i], flow.nodes[i]);
			Assert.Same(template.nodes[i], flow.nodes[i].template);
			Assert.Equal(i + 1, flow.nodes[i].iId);
		}
		Assert.Equal("enemy", hurt.behitName);
		Assert.Equal(2, hurt.phase);
		Assert.Equal("Fx/Hit", hurt.graphicObjPath);
		Assert.Equal(1.5f, hurt.timeLen);
		Assert.True(hurt.output);
		Assert.Equal("caller", copy.mCallerVarName);
		Assert.Equal(8f, copy.mLiveTime);
		Assert.Equal(3f, copy.mDistanceRadius);
		Assert.Equal(77, aims.mBaseResId);

		// Built again, the flow refills the nodes it caches for each source.
		((HurtNode)template.nodes[0]).phase = 5;
		// The source's phase was set to 5 first. The cached HurtNode now reads 5, which shows
		// values are copied again into the same node. The manager count staying 1 shows a rebuild
		// does not register the flow a second time.
		flow.Construct(template);
		Assert.Same(hurt, flow.nodes[0]);
		Assert.Same(copy, flow.nodes[1]);
		Assert.Equal(5, hurt.phase);
		Assert.Same(hurt, flow.GetCacheNode(template.nodes[0]));
		Assert.Equal(1, BattleDriver.Instance.skillFlowMgr.GetSkillFlowNum());
		BattleDriver.Instance.DestroyBattle();
		// Destroying the battle drops the flow's registration.
		Assert.Equal(0, BattleDriver.Instance.skillFlowMgr.GetSkillFlowNum());
	}

	[Fact]
	public void FindResListsEffectFilesInLowerCaseAsOftenAsPreloaded()
	{
		SkillFlow flow = new SkillFlow();
		HurtNode hurt = new HurtNode { graphicObjPath = "Fx/Hit" };
		// The preloads key is the field name, and the count is how many times that path is listed:
		// 2 here gives "fx/hit" twice.
		hurt.preloads["graphicObjPath"] = 2;
		ChainLineFly chain = new ChainLineFly { mEffectPath = "A/One", mEffectPath2 = "B/Two" };
		chain.preloads["mEffectPath"] = 1;
		chain.preloads["mEffectPath2"] = 2;
		// Without a preload count nothing is listed, but the path is still lowered on the node.
		PVCGuideAims aims = new PVCGuideAims { mDirEffect = "Fx/Dir" };
		// ActorCopy has no effect path set and adds nothing; results follow node order, then field
		// order within a node.
		flow.nodes.AddRange(new SkillNode[] { hurt, new ActorCopy(), chain, aims });

		List<string> found = new List<string>();
		foreach (SkillNode node in flow.nodes)
		{
			// The dynamic cast makes the FindRes overload be picked by each node's runtime type.
			found.AddRange((string[])NodeCloneHelper.FindRes((dynamic)node));
		}
		// Traced: hurt gives fx/hit twice, ActorCopy nothing, chain gives a/one once and b/two
		// twice, aims nothing.
		Assert.Equal(new[] { "fx/hit", "fx/hit", "a/one", "b/two", "b/two" }, found);
		Assert.Equal("fx/dir", aims.mDirEffect);
	}

	[Fact]
	public void PoolHandsADeletedObjectBackOnce()
	{
		// The object is deleted twice but handed back only once: the second New gets a different
		// object.
		BreakResponse used = BreakResponse.New();
		used.DeleteThis();
		used.DeleteThis();
		Assert.Same(used, BreakResponse.New());
		Assert.NotSame(used, BreakResponse.New());
	}

	/// <summary>
	/// The id is set on both the actor and its behavior, the actor stands at (x, 0, z), and its hp
	/// is 100.
	/// </summary>
	private static BattleActor MakeActor(int objID, int x, int z)
	{
		BattleActor actor = new BattleActor();
		actor.ActorId = objID;
		actor.behavior.objID = objID;
		actor.actorInfo.Transform.position = new LogicVector3(x, 0, z);
		actor.actorInfo.attrib.SetAttrValue(AttrType.kHp, 100);
		return actor;
	}

	// Signed in, the battle link up and a battle with these actors running.
	private static void EnterBattle(params BattleActor[] actors)
	{
		// Signing in comes first so the battle link can connect, and any old battle is destroyed
		// before the match starts. Actors are added only once the battle is running.
		TestGame.Online();
		BattleDriver.Instance.DestroyBattle();
		TestGame.EnterArenaMatch();
		foreach (BattleActor actor in actors)
		{
			ActorContainerImp.GetInst().AddActor(actor);
		}
	}

	[Fact]
	public void SkillRequestsExecuteSendAndReturnToTheirPool()
	{
		// flowSeqId 7 shows up in the messages as the skill sequence, and skill id 1201 as the
		// spell id.
		SkillFlowHandle flow = new SkillFlowHandle { flow = new SkillFlow(MakeTemplate()) { flowSeqId = 7 } };
		SkillNode node = flow.flow.nodes[0];
		SkillInfoCarrier carrier = new SkillInfoCarrier { mobaSkill = new MobaSkill { skillData = new MobaSkillData { iSkillId = 1201 } } };
		LogicVector3 point = new LogicVector3(4000, 0, 6000);
		// The dictionary holds one message per sub message id. It is cleared so only this test's
		// sends are counted.
		Dictionary<int, CSBattlesvrReqUnion> got = GameServer.Instance.SkillRequests;
		got.Clear();
		EnterBattle();
		try
		{
			// The battle's own actors: the player's hero drives its moves through its PvP executor.
			BattleActor hero = BattleUitls.GetOwnerControlledActor();
			BattleActor enemy = BattleUitls.CurrentBattle.GetOppositeTeam(hero.Team).Members[0];
			hero.actorInfo.Transform.position = new LogicVector3(1000, 0, 2000);
			enemy.actorInfo.Transform.position = point;
			PvpMyActorExecute cmd = Assert.IsType<PvpMyActorExecute>(hero.behavior.mCmdExecute);
			// Sequence 12 is what the flash and move messages carry as iSeq.
			cmd.movePathParam.SeqId = 12;
			hero.behavior.container.playingFlows.Add(flow.flow);

			SyncTargetsRequest targets = SyncTargetsRequest.ConstructRequest(flow, node, hero.actorInfo, enemy.actorInfo);
			// ExecuteRequest runs the request locally and returns its response; the target
			// resolves to the enemy's battle actor.
			Assert.Same(enemy, ((SyncTargetsRespone)targets.ExecuteRequest()).targets[0].battleActor);
			targets.SendRequestToNet();

			// The first entry of the pick list is an empty ActorInfo. The response attaches the
			// enemy instead, and the message counts one target, so the invalid entry is skipped.
			SWTRequest swt = SWTRequest.ConstructRequest(flow, node, hero.actorInfo, enemy.actorInfo, 2, carrier, new List<ActorInfo> { new ActorInfo(), enemy.actorInfo });
			Assert.Same(enemy, ((SWTResponse)swt.ExecuteRequest()).attachActor.battleActor);
			swt.SendRequestToNet();

			SkillFlashRequest flash = SkillFlashRequest.ConstructRequest(flow, node, hero.actorInfo, point, carrier);
			SkillFlashResponse flashResp = (SkillFlashResponse)flash.ExecuteRequest();
			// The start position is where the hero stood when the request executed.
			Assert.Equal(new LogicVector3(1000, 0, 2000), flashResp.mStartPos);
			Assert.Equal(point, flashResp.mPoint);
			flash.SendRequestToNet();

			// The value given is not sent as is: 1000 goes out as iSpeed 50000 here, while 500 in
			// the next test goes out as 100000.
			SkillMoveRequest move = SkillMoveRequest.ConstructRequest(flow, node, hero.actorInfo, point, carrier, 1000);
			SkillMoveResponse moveResp = (SkillMoveResponse)move.ExecuteRequest();
			Assert.Equal(new LogicVector3(1000, 0, 2000), moveResp.mStartPos);
			Assert.Equal(point, moveResp.mPoint);
			move.SendRequestToNet();

			SkillMoveEndRequest moveEnd = SkillMoveEndRequest.ConstructRequest(flow, node, hero.actorInfo, point, carrier);
			Assert.IsType<SkillMoveEndResponse>(moveEnd.ExecuteRequest());
			moveEnd.SendRequestToNet();

			// The response takes index 0 with the first position. The split message later reports
			// 2, the number of positions given.
			SkillHeroCloneRequest clone = SkillHeroCloneRequest.ConstructRequest(flow, hero, 1, carrier, node, new List<LogicVector3> { point, new LogicVector3() });
			SkillHeroCloneResponse cloneResp = (SkillHeroCloneResponse)clone.ExecuteRequest();
			Assert.Equal(0, cloneResp.mIndex);
			Assert.Equal(point, cloneResp.mPos);
			clone.SendRequestToNet();

			SyncChainRequest chain = SyncChainRequest.ConstructRequest(flow, node, hero.actorInfo, enemy.actorInfo, 1);
			SyncChainRespone chainResp = (SyncChainRespone)chain.ExecuteRequest();
			Assert.Same(enemy, chainResp.target.battleActor);
			Assert.Equal(1, chainResp.flag);
			chain.SendRequestToNet();

			// The server answers the move with its notice, which sets the hero's move sequence.
			Assert.True(TestGame.RunUntil(() => cmd.moveSeqId == 12, 5));
			Assert.Equal(6, got.Count);
			Assert.Equal(new[] { enemy.ActorId }, got[(int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_TARGET_REQ].stSyncTargetReq.TargetID.Take(1));
			CSJinglingSpellReq spell = got[(int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_JINGLINGSPELL_REQ].stJinglingSpellReq;
			// iUniqueID carries the request's own requestSeqId, which ties the message to that
			// request object.
			Assert.Equal(new[] { hero.ActorId, enemy.ActorId, 1201, 7, swt.requestSeqId, 2, 1 }, new[] { spell.iObjID, spell.iHitObjID, spell.iSpellResID, spell.iSeq, spell.iUniqueID, spell.iPhase, spell.iTargetNum });
			Assert.Equal(6000, got[(int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_FLASHMOVE_REQ].stFlashMoveReq.stDestPoint.iZ);
			CSFlashMoveReq fl = got[(int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_FLASHMOVE_REQ].stFlashMoveReq;
			Assert.Equal(new[] { hero.ActorId, 12, 1201, 7, flash.requestSeqId }, new[] { fl.iObjID, fl.iSeq, fl.iSpellID, fl.iSkillSeq, fl.iUniqueId });
			CSSkillMoveReq moveReq = got[(int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SKILLMOVE_REQ].stSkillMoveReq;
			Assert.Equal(new[] { hero.ActorId, 12, 50000, 7, move.requestSeqId }, new[] { moveReq.iObjID, moveReq.iSeq, moveReq.iSpeed, moveReq.iSkillSeq, moveReq.iUniqueId });
			Assert.Equal(2, got[(int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SPLIT_REQ].stSplitReq.bSplitNum);
			Assert.Equal(enemy.ActorId, got[(int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_CHAINSTATE_REQ].stSyncChainStateReq.iTargetObjID);

			// Each request returns to its type's pool, and the next New of that type hands back
			// the same object; the chain response is pooled the same way.
			targets.DeleteThis(); Assert.Same(targets, SyncTargetsRequest.New());
			swt.DeleteThis(); Assert.Same(swt, SWTRequest.New());
			flash.DeleteThis(); Assert.Same(flash, SkillFlashRequest.New());
			move.DeleteThis(); Assert.Same(move, SkillMoveRequest.New());
			moveEnd.DeleteThis(); Assert.Same(moveEnd, SkillMoveEndRequest.New());
			clone.DeleteThis(); Assert.Same(clone, SkillHeroCloneRequest.New());
			chain.DeleteThis(); Assert.Same(chain, SyncChainRequest.New());
			chainResp.DeleteThis(); Assert.Same(chainResp, SyncChainRespone.New());
		}
		finally
		{
			// The battle is destroyed even when an assertion fails, so the next test does not
			// start inside it.
			BattleDriver.Instance.DestroyBattle();
		}
	}

	[Fact]
	public void SkillRequestsSkipInvalidActors()
	{
		// This flow has no nodes, and the requests below pass no node.
		SkillFlowHandle flow = new SkillFlowHandle { flow = new SkillFlow { flowSeqId = 9 } };
		SkillInfoCarrier carrier = new SkillInfoCarrier { mobaSkill = new MobaSkill { skillData = new MobaSkillData { iSkillId = 5 } } };
		BattleActor hero = MakeActor(301, 0, 0);
		// Hand-made actors 301 and 302 are added to the battle, so their ids are known.
		BattleActor enemy = MakeActor(302, 3000, 4000);
		ActorInfo gone = new ActorInfo();
		Dictionary<int, CSBattlesvrReqUnion> got = GameServer.Instance.SkillRequests;
		got.Clear();
		EnterBattle(hero, enemy);
		try
		{
			// A pick list with no valid actor attaches none.
			SWTRequest swt = SWTRequest.ConstructRequest(flow, null, hero.actorInfo, enemy.actorInfo, 1, carrier, new List<ActorInfo> { gone });
			Assert.False(((SWTResponse)swt.ExecuteRequest()).attachActor.IsVaild());

			// Only valid targets are synced, packed from the start.
			List<BattleActorHandle> handles = BattleActorHandle.CreateHandleList(new List<ActorInfo> { gone, enemy.actorInfo, hero.actorInfo });
			// Traced: gone, enemy, hero becomes TargetID 302, 301, 0 with iTargetNum 2. The
			// invalid entry is dropped and the rest are packed from slot 0.
			SyncTargetsRequest.ConstructRequest(flow, null, hero.actorInfo, handles).SendRequestToNet();
			// A move of an actor whose executor is not the player's goes out with move sequence 0.
			SkillMoveRequest.ConstructRequest(flow, null, enemy.actorInfo, new LogicVector3(), carrier, 500).SendRequestToNet();
			// Requests of an actor that is gone are not sent.
			SkillFlashRequest.ConstructRequest(flow, null, gone, new LogicVector3(), carrier).SendRequestToNet();
			SyncChainRequest.ConstructRequest(flow, null, gone, enemy.actorInfo, 1).SendRequestToNet();
			// Three frames let the sends be handled before the captured messages are read.
			TestGame.Frames(3);

			CSSyncTargetReq sync = got[(int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SYNC_TARGET_REQ].stSyncTargetReq;
			Assert.Equal(new[] { 302, 301, 0 }, sync.TargetID.Take(3));
			Assert.Equal(2, sync.iTargetNum);
			CSSkillMoveReq move = got[(int)CS_SUB_MSGID_BATTLESVR.CS_SUB_MSGID_BATTLESVR_SKILLMOVE_REQ].stSkillMoveReq;
			Assert.Equal(new[] { 302, 0, 100000 }, new[] { move.iObjID, move.iSeq, move.iSpeed });
			// Only the sync and move messages arrive; the flash and chain requests of the gone
			// actor never reach the server.
			Assert.Equal(2, got.Count);
		}
		finally
		{
			BattleDriver.Instance.DestroyBattle();
		}
	}
}
