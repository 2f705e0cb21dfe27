using System.Collections.Generic;
using Moba.Skill;
using Xunit;

public class SkillTests
{
	private static SkillFlow MakeTemplate()
	{
		SkillFlow template = new SkillFlow();
		template.nodes.Add(new HurtNode { iId = 1, strNodeName = "hurt", behitName = "enemy", phase = 2, graphicObjPath = "Fx/Hit", timeLen = 1.5f, output = true });
		template.nodes.Add(new ActorCopy { iId = 2, mCallerVarName = "caller", mLiveTime = 8f, mPhase = 1 });
		template.nodes.Add(new PVCGuideAims { iId = 3, mActorName = "hero", mBaseResId = 77, mDirEffect = "Fx/Dir" });
		return template;
	}

	[Fact]
	public void FlowFromTemplateClonesEachNodeByItsOwnType()
	{
		TestGame.Start();
		SkillFlow template = MakeTemplate();
		SkillFlow flow = new SkillFlow(template);

		Assert.Equal(3, flow.nodes.Count);
		HurtNode hurt = Assert.IsType<HurtNode>(flow.nodes[0]);
		ActorCopy copy = Assert.IsType<ActorCopy>(flow.nodes[1]);
		PVCGuideAims aims = Assert.IsType<PVCGuideAims>(flow.nodes[2]);
		for (int i = 0; i < 3; i++)
		{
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
		Assert.Equal(77, aims.mBaseResId);

		// Built again, the flow refills the nodes it caches for each source.
		((HurtNode)template.nodes[0]).phase = 5;
		flow.Construct(template);
		Assert.Same(hurt, flow.nodes[0]);
		Assert.Same(copy, flow.nodes[1]);
		Assert.Equal(5, hurt.phase);
		Assert.Same(hurt, flow.GetCacheNode(template.nodes[0]));
	}

	[Fact]
	public void FindResListsEffectFilesInLowerCaseAsOftenAsPreloaded()
	{
		SkillFlow flow = new SkillFlow();
		HurtNode hurt = new HurtNode { graphicObjPath = "Fx/Hit" };
		hurt.preloads["graphicObjPath"] = 2;
		ChainLineFly chain = new ChainLineFly { mEffectPath = "A/One", mEffectPath2 = "B/Two" };
		chain.preloads["mEffectPath"] = 1;
		chain.preloads["mEffectPath2"] = 2;
		// Without a preload count nothing is listed, but the path is still lowered on the node.
		PVCGuideAims aims = new PVCGuideAims { mDirEffect = "Fx/Dir" };
		flow.nodes.AddRange(new SkillNode[] { hurt, new ActorCopy(), chain, aims });

		Assert.Equal(new[] { "fx/hit", "fx/hit", "a/one", "b/two", "b/two" }, flow.FindRes());
		Assert.Equal("fx/dir", aims.mDirEffect);
	}

	[Fact]
	public void PoolHandsADeletedObjectBackOnce()
	{
		BreakResponse used = BreakResponse.New();
		used.DeleteThis();
		used.DeleteThis();
		Assert.Same(used, BreakResponse.New());
		Assert.NotSame(used, BreakResponse.New());
	}
}
