/*
 * Runs the battle code end to end under xUnit: each test builds a battle, either straight from
 * creation parameters or by entering an arena match against the game server, then advances the
 * player loop with TestGame.Frames or RunUntil and checks the actors, targets, widgets, results
 * and server requests that come out. The constructor and Dispose bracket every test, so the
 * prefabs registered there and the statics reset there are each test's starting point. Tests that
 * register their own prefabs, add Messenger listeners or change statics undo that in finally
 * blocks, because all tests share the same process-wide state.
 */
using System;
using System.Collections.Generic;
using JALBEREN;
using MOBAProtocol;
using Moba;
using Moba.Skill;
using MobaResDBMeta;
using UnityEngine;
using Xunit;
using ZennoNo;

// Battle rules: battles are created through the battle model's own creation code, then the jobs
// run in the program's player loop.
public class BattleTests : IDisposable
{
    /// <summary>
    /// Halo and indicator prefab paths the picker and indicator code load. The constructor
    /// registers each as an empty GameObject named after its last path segment, so instances appear
    /// under that name plus "(Clone)", which is the name the tests pass to GameObject.Find.
    /// </summary>
    private static readonly string[] s_indicatorPrefabs =
    {
        "Prefab/DLDEffect/HeroSelect01", "Prefab/DLDEffect/HeroSelect02", "Prefab/DLDEffect/HeroSelect03",
        "Prefab/DLDEffect/HeroSelect06", "Prefab/DLDEffect/HeroSelect09_new", "Prefab/DLDEffect/HeroSelect08_new",
        "Prefab/DLDEffect/SelectRound03_new",
    };

    /// <summary>
    /// xUnit builds a fresh instance for every test, so this runs before each one.
    /// </summary>
    public BattleTests()
    {
        TestGame.Start();
        foreach (string path in s_indicatorPrefabs)
        {
            // For "Prefab/DLDEffect/HeroSelect06" the name is "HeroSelect06", the text after the
            // last slash.
            Resources.Register(path, new GameObject(path.Substring(path.LastIndexOf('/') + 1)));
        }
    }

    /// <summary>
    /// Runs after every test. It destroys whatever battle the test left, unregisters the halo
    /// prefabs and resets the static context fields that tests change, so no test inherits
    /// another's owner id, team type, camp, team size or game mode.
    /// </summary>
    public void Dispose()
    {
        BattleDriver.Instance.DestroyBattle();
        foreach (string path in s_indicatorPrefabs)
        {
            Resources.Unregister(path);
        }
        CoreEntry.gameContext.OwnerPlayerObjID = 0;
        CoreEntry.gameContext.battleTeamType = default(BattleTeamType);
        // Camp 1 and team size 1 are the values EnterMatchWithTeams replaces; restoring them keeps
        // later matches from inheriting its red camp and larger teams.
        GameServer.Instance.PlayerCamp = 1;
        GameServer.Instance.TeamSize = 1;
        MobaGameType.gameType = GameType.SINGLE;
        MobaGameType.mainLandType = MainlandPlayType.MainlandPlayType_None;
    }

    /// <summary>
    /// One hero entry. x and z are logic coordinates at 10000 per unit, so 30000 is 3 units and
    /// 200000 is 20.
    /// </summary>
    private static BattleHeroCreationParams Hero(int roleId, int x, int z)
    {
        return new BattleHeroCreationParams { roleId = roleId, birthPos = new LogicVector3(x, 0, z) };
    }

    // Red: the player (actor 1) at the origin. Blue: heroes at 3, 6 and 20 units.
    private static Battle CreateBattle()
    {
        // With owner object id 1, BattleUitls.GetOwnerControlledActor returns the red hero, as the
        // first test asserts.
        CoreEntry.gameContext.OwnerPlayerObjID = 1;
        BattleCreationParams p = new BattleCreationParams();
        p.redTeamStateParams = new BattleTeamCreationParams { teamType = BattleTeamType.TeamType_Red, heroCount = 1, heros = new[] { Hero(105, 0, 0) } };
        p.blueTeamStateParams = new BattleTeamCreationParams { teamType = BattleTeamType.TeamType_Blue, heroCount = 3, heros = new[] { Hero(106, 30000, 0), Hero(106, 0, 60000), Hero(106, 200000, 0) } };
        Battle battle = BattleDriver.Instance.CreateBattle(p);
        // 25 frames let the player loop finish setting up the new battle; the first test relies on
        // the main camera switch having happened by then.
        TestGame.Frames(25);
        return battle;
    }

    /// <summary>
    /// Builds a skill from bare MobaSkillData: id, cap index, reach iDist in logic units and target
    /// type, with the first phase's range shape set. It is appended to the actor's skill list so
    /// later picker and indicator calls in the same test can use it.
    /// </summary>
    private static MobaSkill GiveSkill(BattleActor actor, int skillId, int capIndex, int dist, MobaSkillData.TargetType target, MobaSkillData.RangeType range)
    {
        MobaSkillData data = new MobaSkillData { iSkillId = skillId, iCapIndex = capIndex, iDist = dist, targetType = target };
        data.skillPhase[0].rangeType = range;
        MobaSkill skill = new MobaSkill(actor, data);
        actor.actorInfo.behavior.mobaSkills.Add(skill);
        return skill;
    }

    [Fact]
    public void BattleIsCreatedWithTwoTeamsOfHeroes()
    {
        // Counts MainCameraChanged broadcasts during creation; exactly one switch is expected. The
        // listener is removed right away so later broadcasts cannot touch this local counter.
        int cameraChanges = 0;
        Callback onCamera = () => cameraChanges++;
        Messenger.AddListener("MainCameraChanged", onCamera);
        Battle battle = CreateBattle();
        Messenger.RemoveListener("MainCameraChanged", onCamera);
        Assert.Equal(1, cameraChanges);
        Assert.Same(BattleCamera.Instance.camera, Camera.main);
        Assert.Single(battle.RedTeam.Members);
        Assert.Equal(3, battle.BlueTeam.GetMembers<BattleHero>().Count);
        BattleActor player = BattleUitls.GetOwnerControlledActor();
        Assert.Same(battle.RedTeam.Members[0], player);
        // Hero 105 starts at 3000 HP; later tests set HP to fractions of this number.
        Assert.Equal(3000, player.actorInfo.attrib.GetAttrValue(AttrType.kHp));
        Assert.Same(battle.BlueTeam, battle.GetOppositeTeam(battle.RedTeam));
        Assert.Same(battle.BlueTeam, battle.GetActorTeam(battle.BlueTeam.Members[2].actorInfo));

        // AccuTime passes 3.2 s while the battle timer reports one passed second, so the two
        // readings are asserted separately.
        battle.StartBattle(0, 2);
        TestGame.Frames(100);
        Assert.True(battle.AccuTime > 3.2f);
        Assert.Equal(1, battle.GetBattleTimer().GetPassSeconds());
    }

    // Signed in to the game-server stand-in, in an arena match whose room puts the player in the
    // red camp with heroes-1 allies (hero 105) against as many of hero 106.
    private static void EnterMatchWithTeams(int heroes)
    {
        // Signs in, then destroys any battle made earlier before camp and team size are set, so
        // the match builds the battle later read from BattleUitls.CurrentBattle.
        TestGame.Online();
        BattleDriver.Instance.DestroyBattle();
        GameServer.Instance.PlayerCamp = 2;
        GameServer.Instance.TeamSize = heroes;
        TestGame.EnterArenaMatch();
    }

    [Fact]
    public void MatchStartCreatesAndStartsTheBattleFromTheTeams()
    {
        // Two heroes a side: the red team holds the player and one ally, and blue member 1 is hero
        // 106 at 2600 HP.
        EnterMatchWithTeams(2);
        Battle battle = BattleUitls.CurrentBattle;
        Assert.True(battle.isStarted);
        Assert.Equal(2, battle.RedTeam.Members.Count);
        Assert.Equal(106, battle.BlueTeam.Members[1].actorInfo.iRole);
        BattleActor player = BattleUitls.GetOwnerControlledActor();
        Assert.Same(battle.RedTeam.Members[0], player);
        // The actor container returns the same object for the actor id, so battle members are
        // registered there as they are created.
        Assert.Same(battle.BlueTeam.Members[0], ActorContainerImp.GetInst().FindActor(battle.BlueTeam.Members[0].ActorId));
        Assert.Equal(2600, battle.BlueTeam.Members[0].actorInfo.attrib.GetAttrValue(AttrType.kHp));
    }

    [Fact]
    public void PickerTargetsNearestEnemyWithHaloAndClearsIt()
    {
        Battle battle = CreateBattle();
        BattleActor player = BattleUitls.GetOwnerControlledActor();
        // Reach 80000 is 8 units: the heroes at 3 and 6 units are within it and the one at 20 is
        // not, which matches the two entries expected in mTargetList.
        GiveSkill(player, 10500, 10, 80000, MobaSkillData.TargetType.Actor, MobaSkillData.RangeType.None);
        List<ActorInfo> selected = new List<ActorInfo>();
        // Records each SelectTarget broadcast's target; a cleared selection records null.
        Callback<ActorInfo, ActorInfo> onSelect = (c, t) => selected.Add(t);
        Messenger.AddListener("SelectTarget", onSelect);
        try
        {
            BattleActorPicker.NormalAttackLockEnemy(player, BattleActorPicker.TargetSelectType.TST_ALL);
            BattleActor near = battle.BlueTeam.Members[0];
            Assert.Same(near, player.curAim);
            Assert.Same(near.actorInfo, selected[0]);
            // The halo is the HeroSelect06 instance, parented to the target's scene transform and
            // shown together with the target's outline.
            GameObject halo = GameObject.Find("HeroSelect06(Clone)");
            Assert.True(halo.activeSelf);
            Assert.Same(near.actorInfo.sceneObjTransform, halo.transform.parent);
            Assert.True(near.actorInfo.behavior.actorMovement.actorEffect.outLight);
            Assert.Equal(2, player.mTargetList.Count);

            // Cleared twice: the first clear broadcasts null and drops the outline, the second has
            // nothing selected and broadcasts nothing, so the list stays at two.
            BattleActorPicker.SetTarget(player, null, true);
            Assert.Null(player.curAim);
            Assert.Null(selected[1]);
            Assert.False(near.actorInfo.behavior.actorMovement.actorEffect.outLight);
            BattleActorPicker.SetTarget(player, null, true);
            Assert.Equal(2, selected.Count);
        }
        finally
        {
            // Removed in finally so a failed assertion does not leave a listener bound to this
            // test's list.
            Messenger.RemoveListener("SelectTarget", onSelect);
        }
    }

    [Fact]
    public void PickerRulesByHpDistanceAndChain()
    {
        Battle battle = CreateBattle();
        BattleActor player = BattleUitls.GetOwnerControlledActor();
        BattleActor near = battle.BlueTeam.Members[0];
        BattleActor far = battle.BlueTeam.Members[1];
        // The far hero at 1000 HP against the near hero's 2600 makes the Blood and Distance rules
        // pick different enemies, so each rule's choice shows.
        far.actorInfo.attrib.SetAttrValue(AttrType.kHp, 1000);
        BattleActorPicker.FindPriorityRule B = BattleActorPicker.FindPriorityRule.Blood, D = BattleActorPicker.FindPriorityRule.Distance;
        BattleActorPicker.TargetSelectType all = BattleActorPicker.TargetSelectType.TST_ALL;

        Assert.Same(far, BattleActorPicker.GetEnemy(player, B, all, false));
        Assert.Same(near, BattleActorPicker.GetEnemy(player, D, all, false));
        // Without a reset the used flags step to the next candidate, then none is left.
        Assert.Same(far, BattleActorPicker.GetEnemy(player, D, all, false, false));
        Assert.Null(BattleActorPicker.GetEnemy(player, D, all, false, false));
        // Out of range (20 units) and unselectable actors are never picked.
        Assert.Null(BattleActorPicker.GetEnemy(player, D, BattleActorPicker.TargetSelectType.TST_TOWER, false));

        // MultiSearch applies its rules in order. Blood picks the weaker far hero; once its HP is
        // back to 2600 the two tie on Blood, Distance decides for the near hero, and a null rule
        // list gives that same choice.
        Assert.Same(far, BattleActorPicker.MultiSearch(player, new[] { B, D }, all, -1, false));
        far.actorInfo.attrib.SetAttrValue(AttrType.kHp, 2600);
        Assert.Same(near, BattleActorPicker.MultiSearch(player, new[] { B, D }, all, -1, false));
        Assert.Same(near, BattleActorPicker.MultiSearch(player, null, all, -1, false));
        // A search radius of 20000 is 2 units, short of the nearest enemy at 3 units, so nothing
        // is found.
        Assert.Null(BattleActorPicker.MultiSearch(player, new[] { D }, all, 20000, false));

        near.bCanBeSelect = false;
        Assert.Same(far, BattleActorPicker.GetEnemy(player, D, all, false));
        // A dead controller clears but takes no new target.
        player.actorInfo.attrib.bIsDead = true;
        BattleActorPicker.SetTarget(player, far.actorInfo, true);
        Assert.Null(player.curAim);
    }

    [Fact]
    public void IndicatorsPreloadShowOnFingerDownAndHaloFollows()
    {
        Battle battle = CreateBattle();
        Transform root = GameObject.Find("IndicatorRoot").transform;
        // Creating the battle preloads at least six indicator instances under IndicatorRoot.
        Assert.True(root.childCount >= 6);
        BattleActor player = BattleUitls.GetOwnerControlledActor();
        // The circle and AABB range shapes select the HeroSelect09_new and HeroSelect08_new
        // indicators respectively.
        MobaSkill area = GiveSkill(player, 10520, 30, 50000, MobaSkillData.TargetType.Nothing, MobaSkillData.RangeType.Circle);
        MobaSkill rect = GiveSkill(player, 10530, 40, 50000, MobaSkillData.TargetType.Nothing, MobaSkillData.RangeType.AABB);
        area.skillData.skillPhase[0].iRange = 30000;

        BattleIndicator.ShowFingerDownIndicator(area);
        GameObject circle = GameObject.Find("HeroSelect09_new(Clone)");
        Assert.True(circle.activeSelf);
        BattleIndicator.ShowFingerDownIndicator(rect);
        Assert.True(GameObject.Find("HeroSelect08_new(Clone)").activeSelf);
        // One call hides every shown indicator, including the circle shown before the rectangle.
        BattleIndicator.HideAllIndicator();
        Assert.False(circle.activeSelf);

        // A non-hero enemy gets the follow halo, which stays on it as it moves.
        BattleActor dog = new BattleActor { ActorType = (int)BattleActorType.BattleActorTypeDogface };
        dog.actorInfo.iRole = 10001;
        dog.actorInfo.attrib.SetAttrValue(AttrType.kMaxHp, 100);
        dog.actorInfo.attrib.SetAttrValue(AttrType.kHp, 100);
        dog.actorInfo.Transform.position = new LogicVector3(10000, 0, 10000);
        battle.AddActor(battle.BlueTeam, dog);
        battle.CreateSceneObj(dog);
        BattleActorPicker.SetTarget(player, dog.actorInfo, true);
        GameObject halo = GameObject.Find("HeroSelect02(Clone)");
        Assert.True(halo.activeSelf);
        // A non-hero target gets HeroSelect02 at scale 1.2, compared to three decimals.
        Assert.Equal(1.2f, halo.transform.localScale.x, 3);
        // Only the scene transform is moved, not the logic position; one frame later the halo sits
        // at the same point, so it follows the scene object.
        dog.actorInfo.sceneObjTransform.position = new Vector3(2f, 0f, 3f);
        TestGame.Frames(1);
        Assert.Equal(new Vector3(2f, 0f, 3f), halo.transform.position);
        // When the controlled hero dies every halo goes and the selection is cleared.
        player.actorInfo.behavior.logicMovement.state.stateId = ActorStateId.Dead;
        TestGame.Frames(1);
        Assert.False(halo.activeSelf);
        Assert.Null(player.curAim);
    }

    [Fact]
    public void HeroDataCreatesHeroesAndMonstersFromTables()
    {
        // Each case uses a fresh BattleActor's ActorInfo so attributes from one creation cannot
        // carry into the next.
        ActorInfo hero = new BattleActor().actorInfo;
        HeroData data = HeroData.CreateHero(105, 5, 0, hero);
        Assert.Equal(210, hero.attrib.GetAttrValue(AttrType.kATK));
        Assert.Equal(100, hero.attrib.GetAttrValue(AttrType.kDef));
        Assert.Equal(3800, hero.attrib.GetAttrValue(AttrType.kMaxHp));
        Assert.Equal(3800, hero.attrib.GetAttrValue(AttrType.kHp));
        Assert.Equal(10000, hero.attrib.GetAttrBase(AttrType.kAtkSpeedBase));
        Assert.Equal(200, hero.attrib.GetAttrBase(AttrType.kAtkSpeedBaseLv));
        // Each factory accepts only its own kind of id: a monster id given to CreateHero, and
        // below a hero id given to CreateMonster, both return null.
        Assert.Null(HeroData.CreateHero(10001, 1, 0, hero));
        // Maps a role and a cap index to a skill id, 0 when the role has no skill at that cap.
        Assert.Equal(10520, HeroData.GetRoleSkillID(105, 30));
        Assert.Equal(10510, HeroData.GetRoleSkillID(10001, 20));
        Assert.Equal(0, HeroData.GetRoleSkillID(105, 50));

        ActorInfo monster = new BattleActor().actorInfo;
        HeroData mdata = HeroData.CreateMonster(10001, 3, 0, monster);
        Assert.Equal(150, monster.attrib.GetAttrValue(AttrType.kATK));
        Assert.Equal(30, monster.attrib.GetAttrValue(AttrType.kDef));
        Assert.Equal(2400, monster.attrib.GetAttrValue(AttrType.kMaxHp));
        Assert.Equal(2400, monster.attrib.GetAttrValue(AttrType.kHp));
        Assert.Equal(2, mdata.Star);
        Assert.Equal(10530, mdata.Spell[3].ID);
        // The third argument overrides current HP: 0 keeps it at the max of 2400, 5000 sets it to
        // 5000, above that max.
        HeroData.CreateMonster(10001, 3, 5000, monster);
        Assert.Equal(5000, monster.attrib.GetAttrValue(AttrType.kHp));
        Assert.Null(HeroData.CreateMonster(105, 1, 0, monster));

        // Summons: a positive rpnHp fixes max HP and skips HP growth.
        ActorInfo summon = new BattleActor().actorInfo;
        // Summon data is built directly; InitSummonedHeroDataAttibute with 900 yields exactly 900
        // HP at level 5, and spell 1 comes out as 10510.
        HeroData sdata = new HeroData(summon) { ID = 105, Level = 5 };
        sdata.InitSummonedHeroDataAttibute(summon, 900);
        Assert.Equal(900, summon.attrib.GetAttrValue(AttrType.kHp));
        Assert.Equal(10510, sdata.Spell[1].ID);
    }

    [Fact]
    public void HeroDataSpellPointsStopAtLevelSix()
    {
        HeroData data = HeroData.CreateHero(105, 12, 0, new BattleActor().actorInfo);
        data.Spells.Add(new HeroSpellInfo { ID = 10510, Level = 4, capIndex = 20 });
        data.CommonSpells.Add(new HeroSpellInfo { ID = 60100, Level = 1, capIndex = 60 });
        data.CommonSpells.Add(new HeroSpellInfo { ID = 60200, Level = 6, capIndex = 70 });
        int changes = 0;
        Callback onChange = () => changes++;
        Messenger.AddListener("PlayerSpellPointChanged", onChange);
        try
        {
            // Points go 3 + 1 = 4. Spells[0] starts at level 4 and stops at 6, so the three-point
            // request raises it two levels and spends two, leaving 2; the later requests on spells
            // already at 6 spend nothing.
            data.AddSpellPoint(3, true);
            data.AddSpellPoint(1);
            Assert.Equal(4u, data.SpellPoint);
            data.UseSpellPoint(3, 10599, true);
            Assert.Equal(6, data.Spells[0].Level);
            Assert.Equal(2u, data.SpellPoint);
            data.UseSpellPoint(1, 10510, true);
            Assert.Equal(6, data.Spells[0].Level);
            Assert.Equal(2u, data.SpellPoint);
            data.UseSpellPoint(1, 60200);
            Assert.Equal(6, data.CommonSpells[1].Level);
            Assert.Equal(2u, data.SpellPoint);
            // Three notifications: the two additions and the one use that spent points; the
            // refused uses broadcast nothing.
            Assert.Equal(3, changes);
        }
        finally
        {
            Messenger.RemoveListener("PlayerSpellPointChanged", onChange);
        }
        // Skill-up level 25 resolves to spell 10510 and 61 to the common spell 60100; level caps
        // come out as 6, 1, 1 and 0 for 27, 55, 60 and 90.
        Assert.Equal(10510, data.GetSpellIDForSkillUpLevel(25));
        Assert.Equal(60100, data.GetSpellIDForSkillUpLevel(61));
        Assert.Equal(6, data.GetSpellLevelCap(27));
        Assert.Equal(1, data.GetSpellLevelCap(55));
        Assert.Equal(1, data.GetSpellLevelCap(60));
        Assert.Equal(0, data.GetSpellLevelCap(90));
    }

    [Fact]
    public void BuffEffectFactoryGivesEachTypeAndDropsNetControlled()
    {
        // A buff marked fromNet gets no local effect: the factory returns null for every type
        // tried with it, damage and pull alike.
        Buff local = new Buff();
        Buff net = new Buff { fromNet = true };
        Func<BuffEffectType, Buff, BuffEffect> create = (t, b) => BuffEffect.CreateBuffEffect(new BuffEffectDescCompress { bType = (byte)t }, b);

        Assert.IsType<DmgEffect>(create(BuffEffectType.BET_DMG, local));
        Assert.IsType<ShieldEffect>(create(BuffEffectType.BET_SHIELD, local));
        Assert.Equal(ChangeActorStateBuff.TYPE.Vertigo, ((ChangeActorStateBuff)create(BuffEffectType.BET_FIVE_BLANK, local)).stateType);
        Assert.IsType<AddNewBuffOneShot>(create(BuffEffectType.BET_ADD_BUFF, local));
        // A non-zero iCdtime, 500 here, turns BET_ADD_BUFF into the ticking variant instead of the
        // one-shot.
        Assert.IsType<AddBuffWithTickEffect>(create(BuffEffectType.BET_ADD_BUFF, new Buff { desc = new BuffDescCompress { iCdtime = 500 } }));
        Assert.Null(create(BuffEffectType.BT_INVALID, local));
        // BT_INVALID and an unknown byte, 250, both yield null instead of an effect.
        Assert.Null(BuffEffect.CreateBuffEffect(new BuffEffectDescCompress { bType = 250 }, local));

        Assert.Null(create(BuffEffectType.BET_DMG, net));
        Assert.Null(create(BuffEffectType.Bet_KuangGhost_Pull, net));

        // A Cure effect reports BT_INVALID until StaticVarInit stores its descriptor. OnTimeOut
        // marks it finished and Init clears that mark, so the same object can run again after
        // timing out.
        BuffEffect effect = create(BuffEffectType.Bet_Cure, local);
        Assert.Equal(BuffEffectType.BT_INVALID, effect.GetEffectType());
        effect.StaticVarInit(new BuffEffectDescCompress { bType = (byte)BuffEffectType.Bet_Cure }, local);
        Assert.Equal(BuffEffectType.Bet_Cure, effect.GetEffectType());
        effect.OnTimeOut();
        Assert.True(effect.IsFinished());
        effect.Init(null, null);
        Assert.False(effect.IsFinished());
    }

    [Fact]
    public void GameUIUtilPlayerTeamAndMinionChecks()
    {
        Battle battle = CreateBattle();
        BattleActor player = BattleUitls.GetOwnerControlledActor();
        BattleActor enemy = battle.BlueTeam.Members[0];
        // Sets the player's side to red for the team checks; the last line and Dispose put it
        // back.
        CoreEntry.gameContext.battleTeamType = BattleTeamType.TeamType_Red;
        Assert.True(GameUIUtil.isPlayer(player.actorInfo));
        Assert.False(GameUIUtil.isPlayer(enemy.actorInfo));
        Assert.False(GameUIUtil.isPlayer(null));
        Assert.True(GameUIUtil.isMyTeam(player.actorInfo));
        Assert.False(GameUIUtil.isMyTeam(enemy.actorInfo));
        // An ActorInfo that belongs to no team is not counted as the player's side.
        Assert.False(GameUIUtil.isMyTeam(new ActorInfo()));
        // isSelfPlayer needs both the player id and the side to match: id 7 on blue fails.
        CoreEntry.gameContext.MobaPlayerID = 7;
        Assert.True(GameUIUtil.isSelfPlayer(7, BattleTeamType.TeamType_Red));
        Assert.False(GameUIUtil.isSelfPlayer(7, BattleTeamType.TeamType_Blue));
        Assert.True(GameUIUtil.isDogface((int)ActorType.RedSideAssistant));
        Assert.False(GameUIUtil.isDogface((int)ActorType.Player));

        // Without a controlled actor the owner's object id decides.
        battle.ownerControlledActor = null;
        Assert.True(GameUIUtil.isPlayer(player.actorInfo));
        CoreEntry.gameContext.battleTeamType = default(BattleTeamType);
    }

    [Fact]
    public void BattleTipPanelsShowTextAndGoAway()
    {
        // Built inactive, fields filled, then activated, so the activation code sees the label and
        // tween already set; by then the panel is in itemTipsList.
        GameObject itemGo = new GameObject("BattleTipsItemPanel");
        itemGo.SetActive(false);
        BubbleItemPanelCtrl item = itemGo.AddComponent<BubbleItemPanelCtrl>();
        item.itemText = itemGo.AddComponent<UILabel>();
        TweenAlpha fade = itemGo.AddComponent<TweenAlpha>();
        fade.duration = 0.5f;
        fade.enabled = false;
        itemGo.SetActive(true);
        Assert.Contains(item, BattleTips.itemTipsList);
        item.UpdateLog("+1 item");
        item.Show();
        Assert.Equal("+1 item", item.itemText.text);
        TestGame.Frames(20);
        // Unity's == reports a destroyed object as null, so this checks the panel was destroyed
        // within 20 frames of showing; the list no longer holds it either.
        Assert.True(item == null);
        Assert.DoesNotContain(item, BattleTips.itemTipsList);

        GameObject colorGo = new GameObject("BattleTipsColorTextPanel");
        BubbleColorTextPanel color = colorGo.AddComponent<BubbleColorTextPanel>();
        color.itemText = colorGo.AddComponent<UILabel>();
        TweenPosition move = colorGo.AddComponent<TweenPosition>();
        move.duration = 0.3f;
        // The three colours follow the text; the second becomes the label's bottom gradient.
        color.UpdateLog("First blood", Color.red, Color.yellow, Color.black);
        color.Show();
        Assert.Equal(Color.yellow, color.itemText.gradientBottom);
        Assert.Contains(color, BattleTips.colorTextTipsList);
        // This panel is hidden by an explicit call and is gone 15 frames later.
        color.Hide();
        TestGame.Frames(15);
        Assert.True(color == null);

        GameObject goldGo = new GameObject("BubblePanel");
        BubblePanelCtrl gold = goldGo.AddComponent<BubblePanelCtrl>();
        gold.jinbiTxt = goldGo.AddComponent<UILabel>();
        gold.baojiTxt = new GameObject("crit").AddComponent<UILabel>();
        // UpdateLog reads "gold:crit": "120:2" shows 120 and a crit text ending in 2, a crit of 1
        // clears the crit text, and a string without the colon clears the gold text.
        gold.UpdateLog("120:2");
        Assert.Equal("120", gold.jinbiTxt.text);
        Assert.EndsWith("2", gold.baojiTxt.text);
        gold.UpdateLog("80:1");
        Assert.Equal("", gold.baojiTxt.text);
        gold.UpdateLog("bad");
        Assert.Equal("", gold.jinbiTxt.text);
        // The crit label lives on its own GameObject outside goldGo, so both are destroyed.
        UnityEngine.Object.Destroy(goldGo);
        UnityEngine.Object.Destroy(gold.baojiTxt.gameObject);
    }

    [Fact]
    public void ObstacleCtrlSwitchesItsTargetOnItsEvent()
    {
        GameObject wall = new GameObject("wall");
        GameObject go = new GameObject("ObstacleCtrl");
        // Added while inactive so m_Elements is set before the component's activation code runs.
        go.SetActive(false);
        ObstacleCtrl ctrl = go.AddComponent<ObstacleCtrl>();
        ctrl.m_Elements = new[]
        {
            new CtrlElement { eventName = "OpenGate", behavior = CtrlBehavior.Disable, target = wall },
            new CtrlElement { eventName = "CloseGate", behavior = CtrlBehavior.Enable, target = wall },
        };
        go.SetActive(true);
        Messenger.Broadcast("OpenGate");
        Assert.False(wall.activeSelf);
        Messenger.Broadcast("CloseGate");
        Assert.True(wall.activeSelf);
        // Destroy takes effect at the end of the frame, so one frame passes first; after it
        // OpenGate no longer reaches the controller and the wall stays active.
        UnityEngine.Object.Destroy(go);
        TestGame.Frames(1);
        Messenger.Broadcast("OpenGate");
        Assert.True(wall.activeSelf);
        UnityEngine.Object.Destroy(wall);
    }

    /// <summary>
    /// OnRenderImage is non-public, so it is invoked by reflection with null source and
    /// destination; Graphics.Blit here only records the material and a count, so the nulls go
    /// nowhere.
    /// </summary>
    private static void RenderImage(BloodEffect blood)
    {
        typeof(BloodEffect).GetMethod("OnRenderImage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(blood, new object[] { null, null });
    }

    [Fact]
    public void BloodEffectFlashesWhenThePlayerIsHit()
    {
        // Image effects are reported as supported for this test; the finally block sets the flag
        // back to false.
        SystemInfo.supportsImageEffects = true;
        GameObject cam = new GameObject("BattleCamera");
        BloodEffect blood = cam.AddComponent<BloodEffect>();
        blood.curShader = Shader.Find("Hidden/BloodEffect");
        try
        {
            TestGame.Frames(1);
            // A hit of 0.6 enables a TweenIntensify on the camera. Partway through, _Intensify
            // lies between 0.1 and 0.5; once the tween has stopped it is 0 again.
            Messenger.Broadcast<float>("PlayerBehitPostEvent", 0.6f);
            TweenIntensify tween = cam.GetComponent<TweenIntensify>();
            Assert.True(tween.enabled);
            TestGame.Frames(15);
            RenderImage(blood);
            float mid = blood.material.GetFloat("_Intensify");
            Assert.InRange(mid, 0.1f, 0.5f);
            TestGame.Frames(30);
            Assert.False(tween.enabled);
            RenderImage(blood);
            Assert.Equal(0f, blood.material.GetFloat("_Intensify"), 3);
            // The material handed to Blit is the effect's own, as Graphics.lastBlitMaterial shows.
            Assert.Same(blood.material, Graphics.lastBlitMaterial);
        }
        finally
        {
            SystemInfo.supportsImageEffects = false;
            UnityEngine.Object.Destroy(cam);
        }
    }

    [Fact]
    public void MapPointMarksTheCellsItIsClickedOn()
    {
        // MapPoint loads these three prefabs by path, so each is registered before it runs and
        // unregistered in finally.
        GameObject cell = new GameObject("GUIPlanePath");
        cell.AddComponent<GUIPlane>();
        Resources.Register("moba/Map/prefab/GUIPlanePath", cell);
        Resources.Register("moba/Map/prefab/PathPointFree", new GameObject("PathPointFree"));
        Resources.Register("moba/Map/prefab/PathPointNoFree", new GameObject("PathPointNoFree"));
        // The box is 5 by 4 centred at (2.5, 0, 2), so the ground spans x 0 to 5 and z 0 to 4;
        // with one-unit cells that is 5 × 4 = 20 cells.
        GameObject ground = new GameObject("ground") { tag = "Plane" };
        ground.AddComponent<BoxCollider>().size = new Vector3(5f, 0.01f, 4f);
        ground.transform.position = new Vector3(2.5f, 0f, 2f);
        // Ten units above the ground's centre and turned 90 degrees about x, the camera looks
        // straight down, so WorldToScreenPoint gives screen points whose rays hit the same ground
        // points.
        GameObject camGo = new GameObject("Main Camera") { tag = "MainCamera" };
        camGo.AddComponent<Camera>();
        camGo.transform.position = new Vector3(2.5f, 10f, 2f);
        camGo.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        GameObject mapGo = new GameObject("MapPoint");
        MapPoint map = mapGo.AddComponent<MapPoint>();
        map.MapFilePath = "Map/MapMask.txt";
        try
        {
            TestGame.Frames(1);
            Assert.Equal(20, mapGo.GetComponentsInChildren<GUIPlane>().Length);
            // Child 6 carries mask flag 1 and area 1, as MapMask.txt marks it.
            GUIPlane blocked = mapGo.GetComponentsInChildren<GUIPlane>()[6];
            Assert.Equal(1, blocked.maskFlag);
            Assert.Equal(1, blocked.areaIndex);

            Camera cam = camGo.GetComponent<Camera>();
            // The left button on (0.4, 0.3) marks the start at the cell centre (0.5, 0.5); the
            // right button on (4.6, 3.5) marks the end at (4.5, 3.5). Each button is released
            // after its frame so the next press is seen as new.
            Input.mousePosition = cam.WorldToScreenPoint(new Vector3(0.4f, 0f, 0.3f));
            Input.mouseButtonDown[0] = true;
            TestGame.Frames(1);
            Input.mouseButtonDown[0] = false;
            Input.mousePosition = cam.WorldToScreenPoint(new Vector3(4.6f, 0f, 3.5f));
            Input.mouseButtonDown[1] = true;
            TestGame.Frames(1);
            Input.mouseButtonDown[1] = false;
            Transform start = mapGo.transform.Find("PathPointFree(Clone)");
            Transform end = mapGo.transform.Find("PathPointNoFree(Clone)");
            Assert.Equal(new Vector3(0.5f, 0f, 0.5f), start.position);
            Assert.Equal(new Vector3(4.5f, 0f, 3.5f), end.position);

            List<LogicVector3> path = new List<LogicVector3>();
            // 5000 and 35000 are 0.5 and 3.5 units, both cell centres; a path between them exists
            // and every point on it lies in a free cell.
            Assert.True(map.Map.GetGoodPath(new LogicVector3(5000, 0, 5000), new LogicVector3(35000, 0, 35000), ref path, true));
            foreach (LogicVector3 p in path)
            {
                Assert.True(map.Map.GetCellByMapPos(p).IsFree());
            }
            // The path to (1.5, 1.5) fails, and FindCorrectSecondPos from (0.5, 1.5) toward that
            // point returns cell (1, 0) instead.
            Assert.False(map.Map.GetGoodPath(new LogicVector3(5000, 0, 5000), new LogicVector3(15000, 0, 15000), ref path, true));
            Assert.Same(map.Map.GetCell(1, 0), map.Map.MapOper.FindCorrectSecondPos(new LogicVector3(5000, 0, 15000), new LogicVector3(15000, 0, 15000), true));
        }
        finally
        {
            foreach (string p in new[] { "GUIPlanePath", "PathPointFree", "PathPointNoFree" })
            {
                Resources.Unregister("moba/Map/prefab/" + p);
            }
            UnityEngine.Object.Destroy(mapGo);
            UnityEngine.Object.Destroy(ground);
            UnityEngine.Object.Destroy(camGo);
        }
    }

    [Fact]
    public void UIGlobalConstantFillsItsTables()
    {
        // One entry from each of three static tables that UIGlobalConstant fills.
        Assert.Equal(UIGlobalConstant.UI_XinShouLoading02, UIGlobalConstant.s_GuideTypeToLoadingPngDict[BattleGuideMgr.GuideType.FieldOperations5V5Guide]);
        Assert.Equal(2, UIGlobalConstant.s_ActiveTaskDailyAwardToIndexDict[UIGlobalConstant.g_ActiveTaskDailyAward_90]);
        Assert.Equal(150, UIGlobalConstant.s_ActiveTaskDailyAwardFromIndexDict[4]);
    }

    [Fact]
    public void ActorDisplayGivesModelPathsAndSkinReplacements()
    {
        // Hero ids map under Hero, 10001 under Creature, 1000000 to a buff effect, and 1000002 to
        // an empty string.
        Assert.Equal("Prefab/Role/Hero105", ActorDisplayCtrl.GetRolePath(105));
        Assert.Equal("Prefab/Role/Creature10001", ActorDisplayCtrl.GetRolePath(10001));
        Assert.Equal("Prefab/DLDEffect/Buff_jiaxue_fu", ActorDisplayCtrl.GetRolePath(1000000));
        Assert.Equal("", ActorDisplayCtrl.GetRolePath(1000002));
        // With IsLowRoleModel on, 105 gets its _low model while 106 keeps its normal path. The
        // flag is static, so finally turns it off again.
        ActorDisplayCtrl.IsLowRoleModel = true;
        try
        {
            Assert.Equal("Prefab/Role/Hero105_low", ActorDisplayCtrl.GetRolePath(105));
            Assert.Equal("Prefab/Role/Hero106", ActorDisplayCtrl.GetRolePath(106));
        }
        finally
        {
            ActorDisplayCtrl.IsLowRoleModel = false;
        }

        // Skin 10501 is worn by hero 105: the hero gets the skin model, a summon whose caller
        // wears it gets the summon skin, and a hero with no skin gets the given source path back.
        // The summon's death effect has no replacement, so "src" returns.
        BattleHero hero = new BattleHero { skinId = 10501 };
        BattleActor summon = new BattleActor { caller = hero };
        Assert.Equal("Prefab/Role/Hero105_skin1", ActorDisplayCtrl.GetReplaceSkinRoleModelPath(105, "src", hero));
        Assert.Equal("src", ActorDisplayCtrl.GetReplaceSkinRoleModelPath(105, "src", new BattleHero()));
        Assert.Equal("Prefab/Role/Summon10001_skin1", ActorDisplayCtrl.GetReplaceSkinRoleModelPath(10001, "src", summon));
        Assert.Equal("src", ActorDisplayCtrl.GetReplaceSummonDieEffectPath(10001, "src", summon));
        Assert.Equal("Prefab/Skill/10520_skin1", ActorDisplayCtrl.GetReplaceSkinSkillPath(10501, 10520, "x"));
        Assert.Equal("x", ActorDisplayCtrl.GetReplaceSkinSkillPath(0, 10520, "x"));
        Assert.Equal("Prefab/Buff/300_end_skin1", ActorDisplayCtrl.GetReplaceSkinBuffFinishedActionPath(10501, 300, "x"));

        // InitSkin(10501, 105) loads that skin's replacements: skill 10520 and buff 300 have one,
        // skill 10510 does not. InitSkin(0, 105) leaves none.
        ActorDisplayCtrl display = new ActorDisplayCtrl();
        display.InitSkin(10501, 105);
        Assert.Equal("Prefab/Skill/10520_skin1", display.GetReplaceSkill(10520));
        Assert.Null(display.GetReplaceSkill(10510));
        Assert.Equal("Prefab/Buff/300_skin1", display.GetReplaceBuffAction(300));
        display.InitSkin(0, 105);
        Assert.Null(display.GetReplaceBuffFinishAction(300));
    }

    /// <summary>
    /// Adds a child GameObject with component T under parent, for widget fields the tests fill by
    /// hand.
    /// </summary>
    private static T Widget<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// How many battle-server requests the game server has handled; TryGetValue leaves 0 when none
    /// has arrived yet.
    /// </summary>
    private static int BattleRequests()
    {
        int count;
        GameServer.Instance.Handled.TryGetValue(CSMsgID.CS_MSGID_BATTLESVR_REQ, out count);
        return count;
    }

    [Fact]
    public void FastChatWheelSendsASignalAndTheNoticeShowsItsBubble()
    {
        // The head bubble prefab: a root with FastChatBubble and a bubble child holding the icon
        // sprite. It is registered before the match so the player's head info holds an instance.
        GameObject bubblePrefab = new GameObject("FastChatBubble");
        FastChatBubble bubbleCtrl = bubblePrefab.AddComponent<FastChatBubble>();
        bubbleCtrl.bubble = new GameObject("bubble");
        bubbleCtrl.bubble.transform.parent = bubblePrefab.transform;
        bubbleCtrl.icon = Widget<UISprite>(bubbleCtrl.bubble, "icon");
        Resources.Register(Battle.FastChatBubblePath, bubblePrefab);
        GameObject wheelGo = new GameObject("FastChat");
        try
        {
            EnterMatchWithTeams(2);
            MobaGameType.gameType = GameType.PVP;
            BattleActor player = BattleUitls.GetOwnerControlledActor();
            FastChatBubble bubble = player.actorInfo.headInfo.fastChatBubble;
            Assert.False(bubble.bubble.activeSelf);

            // The wheel is built inactive with its button, expanding panel, pointer and one item
            // for signal 22, then activated once every field is set.
            wheelGo.SetActive(false);
            FastChat wheel = wheelGo.AddComponent<FastChat>();
            wheel.chatBtn = new GameObject("chatBtn");
            wheel.chatBtn.transform.parent = wheelGo.transform;
            wheel.expand = new GameObject("expand");
            wheel.expand.transform.parent = wheelGo.transform;
            wheel.point = new GameObject("point");
            wheel.point.transform.parent = wheelGo.transform;
            FastChatItem item = Widget<FastChatItem>(wheel.expand, "attack");
            item.id = 22;
            item.highlight = Widget<UISprite>(item.gameObject, "highlight");
            item.name = new GameObject("label");
            wheel.items = new[] { item };
            wheel.expand.SetActive(false);
            wheelGo.SetActive(true);

            // UICamera.Notify sends the NGUI events by hand: the press opens the panel, a drag of
            // (-30, 0) turns the pointer to 90 degrees, dragging over the item highlights it, and
            // dropping on it then releasing sends one request and shows the bubble with the
            // signal_attack icon.
            UICamera.Notify(wheel.chatBtn, "OnPress", true);
            Assert.True(wheel.expand.activeSelf);
            UICamera.Notify(wheel.chatBtn, "OnDrag", new Vector2(-30f, 0f));
            Assert.Equal(90f, wheel.point.transform.localRotation.eulerAngles.z, 1);
            UICamera.Notify(item.gameObject, "OnDragOver", wheel.chatBtn);
            Assert.True(item.highlight.enabled);
            int sent = BattleRequests();
            UICamera.Notify(item.gameObject, "OnDrop", wheel.chatBtn);
            UICamera.Notify(wheel.chatBtn, "OnPress", false);
            Assert.True(TestGame.RunUntil(() => bubble.bubble.activeSelf, 10));
            Assert.False(wheel.expand.activeSelf);
            Assert.Equal("signal_attack", bubble.icon.spriteName);
            Assert.Equal(sent + 1, BattleRequests());

            // Within the 5 s cooldown a second signal is refused with a tip.
            UICamera.Notify(wheel.chatBtn, "OnPress", true);
            UICamera.Notify(item.gameObject, "OnDrop", wheel.chatBtn);
            TestGame.Frames(5);
            Assert.Equal(sent + 1, BattleRequests());
            Assert.Equal(CoreEntry.dataMgr.GetString(11032), TipsMgr.CurrentTransParentTips);
            // After the refusal the test waits for the bubble to hide, then 60 more frames, before
            // a drop is sent and shown again.
            Assert.True(TestGame.RunUntil(() => !bubble.bubble.activeSelf, 120));
            TestGame.Frames(60);
            UICamera.Notify(item.gameObject, "OnDrop", wheel.chatBtn);
            UICamera.Notify(wheel.chatBtn, "OnPress", false);
            Assert.True(TestGame.RunUntil(() => bubble.bubble.activeSelf, 10));

            // Lookups in the signal table: id 23's text, id 24's sound path, and null for 99,
            // which the table lacks.
            Assert.Equal("撤退", FastChatSignalTable.QuerySignalString(23));
            Assert.Equal("Sound/signal_warning", FastChatSignalTable.QuerySignalSoundPath(24));
            Assert.Null(FastChatSignalTable.QuerySignalSpriteName(99));
        }
        finally
        {
            Resources.Unregister(Battle.FastChatBubblePath);
            UnityEngine.Object.Destroy(bubblePrefab);
            UnityEngine.Object.Destroy(wheelGo);
        }
    }

    [Fact]
    public void EnemyListShowsEnemiesAndATapTargetsAndClears()
    {
        Battle battle = CreateBattle();
        BattleActor player = BattleUitls.GetOwnerControlledActor();
        // Blue member 0 at 1300 of its 2600 HP gives the first slot a blood fill of 1300 / 2600 =
        // 0.5.
        battle.BlueTeam.Members[0].actorInfo.attrib.SetAttrValue(AttrType.kHp, 1300);
        GameObject listGo = new GameObject("EnemyList");
        EnemyListCtrl list = listGo.AddComponent<EnemyListCtrl>();
        // Five slots, each built inactive and activated once its widgets are set; a slot's index
        // is its position in list.Enemies.
        for (int i = 0; i < 5; i++)
        {
            GameObject go = new GameObject("Enemy" + i);
            go.transform.parent = listGo.transform;
            go.SetActive(false);
            EnemyItem item = go.AddComponent<EnemyItem>();
            item.icon = Widget<UITexture>(go, "icon");
            item.blood = Widget<UISprite>(go, "blood");
            item.highlight = Widget<UISprite>(go, "highlight");
            item.back = Widget<UISprite>(go, "back");
            item.dir = Widget<UISprite>(go, "dir");
            item.line = Widget<UITexture>(go, "line");
            item.slot = i;
            go.SetActive(true);
            list.Enemies[i] = item;
        }
        try
        {
            TestGame.Frames(2);
            Assert.Equal(3, list.EnemyActorInfoList.Count);
            EnemyItem first = list.Enemies[0];
            Assert.True(first.gameObject.activeSelf);
            Assert.Equal(0.5f, first.blood.fillAmount, 3);
            Assert.False(list.Enemies[2].gameObject.activeSelf);
            Assert.False(list.Enemies[3].gameObject.activeSelf);

            // Tapping a slot targets its enemy, highlights the slot and records the player as
            // ClickSelectedActor. Tapping another slot moves target and highlight; tapping the
            // targeted slot again clears both.
            UICamera.Notify(list.Enemies[1].gameObject, "OnClick", null);
            Assert.Same(battle.BlueTeam.Members[1], player.curAim);
            Assert.True(list.Enemies[1].highlight.enabled);
            Assert.Same(player, BattleActorPicker.ClickSelectedActor);
            TestGame.Frames(1);
            UICamera.Notify(first.gameObject, "OnClick", null);
            Assert.Same(battle.BlueTeam.Members[0], player.curAim);
            Assert.False(list.Enemies[1].highlight.enabled);
            UICamera.Notify(first.gameObject, "OnClick", null);
            Assert.Null(player.curAim);
            Assert.False(first.highlight.enabled);

            // The setting is shared, so finally turns it back on after this test hides the slots
            // with it.
            SystemSetingsDataCache.GetSystemSetingsData().IsEnemyIconToggle = false;
            Messenger.Broadcast("UI_EnemyIconToggle");
            Assert.False(first.gameObject.activeSelf);
        }
        finally
        {
            SystemSetingsDataCache.GetSystemSetingsData().IsEnemyIconToggle = true;
            UnityEngine.Object.Destroy(listGo);
        }
    }

    /// <summary>
    /// Adds a base tower actor to a team at logic z; no scene object is created for it.
    /// </summary>
    private static BattleBase AddBase(Battle battle, BattleTeam team, int z)
    {
        BattleBase building = new BattleBase { ActorType = (int)BattleActorType.BattleActorTypeBaseTower };
        building.actorInfo.Transform.position = new LogicVector3(0, 0, z);
        battle.AddActor(team, building);
        return building;
    }

    [Fact]
    public void BotBattleEndsOnBaseSurrenderAndKillsWithKdaAndMvp()
    {
        // PVC against AI makes the battle use BattlePvcMobaResultEvaluator, as the IsType check
        // below confirms.
        MobaGameType.gameType = GameType.GameType_PVC;
        MobaGameType.mainLandType = MainlandPlayType.MainlandPlayType_5vsAI;
        Battle battle = CreateBattle();
        battle.StartBattle(ServerTime.CurrentTime, 0);
        BattleBase redBase = AddBase(battle, battle.RedTeam, -150000);
        BattleBase blueBase = AddBase(battle, battle.BlueTeam, 150000);
        HeroData red = battle.RedTeam.Members[0].actorInfo.RoleData;
        red.KillHeroNum = 4; red.AssistNum = 5; red.DeathNum = 2;
        battle.BlueTeam.Members[1].actorInfo.RoleData.KillHeroNum = 2;
        battle.BlueTeam.Members[2].actorInfo.RoleData.KillHeroNum = 2;
        battle.BlueTeam.Members[2].actorInfo.AllMoney = 500;

        BattlePvcMobaResultEvaluator ev = Assert.IsType<BattlePvcMobaResultEvaluator>(battle.GetResultEvaluator());
        battle.OnBaseDestroyed(blueBase);
        Assert.Equal(BattleResultType.RedWin, ev.Result.ResultType);
        Assert.Equal(BattleWinType.KILL_BASE, ev.Result.BattleWinType);
        Assert.True(blueBase.behavior.destructed);
        Assert.False(redBase.behavior.destructed);
        // The battle camera turns to the destroyed base's position.
        Assert.Equal(blueBase.actorInfo.Transform.position.ToFloat(), BattleCamera.Instance.lookAt);
        Assert.Equal(13, battle.RedTeam.Members[0].actorInfo.KDAScore);
        Assert.True(battle.RedTeam.Members[0].actorInfo.MVP);
        PvpBattleStatistic stat = CoreEntry.gameContext.battleInfo.pvcBattleStatistic;
        // A red win is recorded as camp 2, so OnSurrender(2) below is the red side giving up, and
        // blue wins.
        Assert.Equal(2, stat.iWinCamp);
        Assert.Equal((int)PvpPlayType.PvpPlayType_5vsAI, stat.iPvpType);
        Assert.Equal(4, stat.astCampStatistic[0].astPlayerStatistic[0].StatisticData[(int)DataName.DataName_Kill]);
        // The losing side's top scorer: equal KDA, so the first one.
        Assert.Equal(1, stat.astCampStatistic[1].astPlayerStatistic[1].StatisticData[(int)DataName.DataName_HeroSoul]);
        // A set result stays: destroying the red base afterwards still leaves RedWin.
        battle.OnBaseDestroyed(redBase);
        Assert.Equal(BattleResultType.RedWin, ev.Result.ResultType);

        BattlePvcMobaResultEvaluator surrender = new BattlePvcMobaResultEvaluator();
        battle.SetResultEvaluator(surrender);
        battle.OnSurrender(2);
        Assert.Equal(BattleResultType.BlueWin, surrender.Result.ResultType);
        Assert.Equal(BattleWinType.SURRENDER, surrender.Result.BattleWinType);
        Assert.True(redBase.behavior.destructed);

        // In 5VIOB the kill win is 3 below the scaled count: 3 * (1 + 3) / 2 - 3 = 3.
        MobaGameType.mainLandType = MainlandPlayType.MainlandPlayType_5VIOB;
        red.KillHeroNum = 0;
        battle.BlueTeam.Members[1].actorInfo.RoleData.KillHeroNum = 0;
        battle.BlueTeam.Members[2].actorInfo.RoleData.KillHeroNum = 2;
        BattlePvcMobaResultEvaluator kills = new BattlePvcMobaResultEvaluator();
        battle.SetResultEvaluator(kills);
        // The player gets an AI system; the kill win sets it back to null.
        Player().m_AISystem = new AISystem();
        TestGame.Frames(2);
        // Blue kills total 0 + 0 + 2 = 2, below the 3 needed, so no result yet; blue member 0's
        // kill makes 3 and ends the battle with score 3.
        Assert.Equal(BattleResultType.Unknown, kills.Result.ResultType);
        battle.BlueTeam.Members[0].actorInfo.RoleData.KillHeroNum = 1;
        TestGame.Frames(2);
        Assert.Equal(BattleResultType.BlueWin, kills.Result.ResultType);
        Assert.Equal(BattleWinType.KILL_HEROCNT, kills.Result.BattleWinType);
        Assert.Equal(3, kills.Result.Score);
        Assert.Null(Player().m_AISystem);
    }

    private static BattleActor Player()
    {
        return BattleUitls.GetOwnerControlledActor();
    }

    [Fact]
    public void WinningClientSendsTheEndRequestAndAppliesTheServerVerdict()
    {
        // The result screen prefab is registered so the UI manager can open it.
        Resources.Register(MobaSystemUI.UI_ResultFrameGameServerChallengePath, new GameObject("ResultFrame"));
        try
        {
            EnterMatchWithTeams(2);
            MobaGameType.gameType = GameType.PVP;
            Battle battle = BattleUitls.CurrentBattle;
            BattleBase blueBase = AddBase(battle, battle.BlueTeam, 150000);
            AddBase(battle, battle.RedTeam, -150000);

            // A loss is not reported by this client.
            BattlePvcMobaResultEvaluator lost = new BattlePvcMobaResultEvaluator();
            battle.SetResultEvaluator(lost);
            int before = BattleRequests();
            CoreEntry.gameContext.battleInfo.pvcBattleStatistic = null;
            // Camp 2, the player's side, surrenders: no request goes out and the battle does not
            // end.
            battle.OnSurrender(2);
            TestGame.Frames(5);
            Assert.Equal(before, BattleRequests());
            Assert.False(battle.isEnded);

            BattlePvcMobaResultEvaluator ev = new BattlePvcMobaResultEvaluator();
            battle.SetResultEvaluator(ev);
            // On a win the client sends the end request first: the base is not destructed and no
            // statistic exists until the server answers and the battle ends.
            battle.OnBaseDestroyed(blueBase);
            Assert.False(blueBase.behavior.destructed);
            Assert.Null(CoreEntry.gameContext.battleInfo.pvcBattleStatistic);
            Assert.True(TestGame.RunUntil(() => battle.isEnded, 10));
            Assert.Equal(before + 1, BattleRequests());
            Assert.Equal(BattleResultType.RedWin, ev.Result.ResultType);
            Assert.Equal(BattleWinType.KILL_BASE, ev.Result.BattleWinType);
            Assert.True(blueBase.behavior.destructed);
            Assert.Equal(2, CoreEntry.gameContext.battleInfo.pvcBattleStatistic.iWinCamp);
            // The PVP match's finish: its gold goes into the bag and the result screen opens.
            Assert.Same(ev.Result, BattleServerLogicCtrl.PVPResult);
            // The bag's gold is read before the result screen opens and must have grown by the
            // match money after it.
            uint gold = BagCache.GetBagJinbiNum();
            Assert.True(TestGame.RunUntil(() => UIManager.Instance.GetInterface(MobaSystemUI.UI_ResultFrameGameServerChallenge) != null, 10));
            Assert.Equal(gold + (uint)GameServer.Instance.MatchMoney, BagCache.GetBagJinbiNum());
            Assert.Equal(GameServer.Instance.PvpAchievement.dwHonor, BattleServerLogicCtrl.finishPvpBattleRes.stAchievementInfo.dwHonor);
            // The ended battle is let go of, so the next match builds its own.
            TestGame.Frames(2);
            Assert.Null(BattleUitls.CurrentBattle);

            // A refused finish opens nothing.
            UIManager.Instance.DestroyInterface(MobaSystemUI.UI_ResultFrameGameServerChallenge);
            // FailNext makes the server refuse the next finish request with that error code.
            GameServer.Instance.FailNext(CSMsgID.CS_MSGID_FINISHPVPBATTLE_REQ, ErrCodeDefine.Err_GameImp_NotEnough_Money);
            NetSyncMessage.Inst.FinishPVPReq(new CSFinishPvpBattleReq());
            TestGame.Frames(5);
            Assert.Null(UIManager.Instance.GetInterface(MobaSystemUI.UI_ResultFrameGameServerChallenge));
        }
        finally
        {
            GameServer.Instance.PlayerCamp = 1;
            UIManager.Instance.DestroyInterface(MobaSystemUI.UI_ResultFrameGameServerChallenge);
            Resources.Unregister(MobaSystemUI.UI_ResultFrameGameServerChallengePath);
            BattleServerLogicCtrl.PVPResult = null;
            BattleServerLogicCtrl.finishPvpBattleRes = null;
        }
    }

    [Fact]
    public void ArenaMatchEndBringsTheArenaFinish()
    {
        try
        {
            // With one hero a side the match uses BattleAsyncArenaResultEvaluator; the finish
            // answer is shared with BattleServerLogicCtrl and updates the arena data and the rank,
            // set to 42.
            EnterMatchWithTeams(1);
            BattleAsyncArenaResultEvaluator ev = (BattleAsyncArenaResultEvaluator)BattleUitls.CurrentBattle.GetResultEvaluator();
            GameServer.Instance.ArenaRank = 42;
            NetSyncMessage.Inst.BattleSVREndRequest(3);
            Assert.True(TestGame.RunUntil(() => ev.finishRes != null, 10));
            Assert.Same(ev.finishRes, BattleServerLogicCtrl.finishAsyncBattleRes);
            Assert.Equal(GameServer.Instance.ArenaFightNum, OffLineArenaDataCache.PlayerOffLineArenaData.FightCount);
            Assert.Equal(GameServer.Instance.ArenaLastFightTime, OffLineArenaDataCache.PlayerOffLineArenaData.wLastFightTime);
            Assert.Equal(42, RankDataCache.localTopAsynRank);
        }
        finally
        {
            GameServer.Instance.PlayerCamp = 1;
        }
    }

    [Fact]
    public void SpectatorEvaluatorShowsNearWinTipAndResultScreen()
    {
        // The result frame prefab is inactive; the test waits for the opened interface to become
        // active.
        GameObject frame = new GameObject("OBResultFrame");
        frame.SetActive(false);
        Resources.Register(MobaSystemUI.UI_OBResultFramePrefabPath, frame);
        try
        {
            MobaGameType.gameType = GameType.OB;
            MobaGameType.mainLandType = MainlandPlayType.MainlandPlayType_5VIOB;
            Battle battle = CreateBattle();
            battle.StartBattle(ServerTime.CurrentTime, 0);
            BattleOBMobaResultEvaluator ev = Assert.IsType<BattleOBMobaResultEvaluator>(battle.GetResultEvaluator());
            TipsMgr.CurrentBattleTips = null;
            // 11 kills bring no tip, 12 bring tip 11020, and after it is cleared it does not come
            // back, so it is shown once.
            battle.RedTeam.Members[0].actorInfo.RoleData.KillHeroNum = 11;
            TestGame.Frames(2);
            Assert.Null(TipsMgr.CurrentBattleTips);
            battle.RedTeam.Members[0].actorInfo.RoleData.KillHeroNum = 12;
            TestGame.Frames(2);
            Assert.Equal(CoreEntry.dataMgr.GetString(11020), TipsMgr.CurrentBattleTips);
            TipsMgr.CurrentBattleTips = null;
            TestGame.Frames(2);
            Assert.Null(TipsMgr.CurrentBattleTips);

            // bWinner 1 is read as the blue side; the result is also stored in the context and
            // marks the result as shown.
            ev.OnRspBattleSVREnd(new CSMatchEndNotify { bWinner = 1, iEndReason = (int)BattleWinType.KILL_HEROCNT });
            Assert.Equal(BattleResultType.BlueWin, ev.Result.ResultType);
            Assert.Equal(15, ev.Result.Score);
            Assert.Same(ev.Result, CoreEntry.gameContext.battleInfo.matchResult);
            Assert.True(BattleUtils.resultShowed);
            Assert.True(TestGame.RunUntil(() => CoreEntry.uiMgr.GetInterface(MobaSystemUI.UI_OBResultFrame) != null && CoreEntry.uiMgr.GetInterface(MobaSystemUI.UI_OBResultFrame).activeSelf, 30));
        }
        finally
        {
            CoreEntry.uiMgr.DisableInterface(MobaSystemUI.UI_OBResultFrame);
            Resources.Unregister(MobaSystemUI.UI_OBResultFramePrefabPath);
            UnityEngine.Object.Destroy(frame);
            BattleUtils.resultShowed = false;
        }
    }

    [Fact]
    public void ResourceModeInfoShowsBothSidesAndCountsDown()
    {
        Battle battle = CreateBattle();
        battle.StartBattle(ServerTime.CurrentTime, 0);
        // Points 100 and 400 give bars of 0.1 and 0.4, so a full bar is 1000 points.
        battle.mFateMode = new FateMode();
        battle.mFateMode.RedVo.resTowerCount = 2;
        battle.mFateMode.RedVo.resPointCount = 400;
        battle.mFateMode.BlueVo.resTowerCount = 1;
        battle.mFateMode.BlueVo.resPointCount = 100;
        CoreEntry.gameContext.battleTeamType = BattleTeamType.TeamType_Blue;
        GameObject go = new GameObject("FatalFieldBattleInfo");
        go.SetActive(false);
        FatalFieldBattleInfoCtl info = go.AddComponent<FatalFieldBattleInfoCtl>();
        info.blueTimeRemain = Widget<UILabel>(go, "blueTime");
        info.redTimeRemain = Widget<UILabel>(go, "redTime");
        info.battleTime = Widget<UILabel>(go, "battleTime");
        info.blueProcess = Widget<UIProgressBar>(go, "blue");
        info.redProcess = Widget<UIProgressBar>(go, "red");
        go.SetActive(true);
        try
        {
            TestGame.Frames(2);
            Assert.Matches("^(10:00|09:59)$", info.battleTime.text);
            Messenger.Broadcast("FateModeDataRefresh");
            Assert.Equal(1, info.myPoint);
            Assert.Equal("8m", info.blueTimeRemain.text);
            Assert.Equal("4m", info.redTimeRemain.text);
            Assert.Equal(0.1f, info.blueProcess.value, 3);
            Assert.Equal(0.4f, info.redProcess.value, 3);
            // With no resource tower, blue's remaining time shows ∞; red at 970 points shows 10s.
            battle.mFateMode.BlueVo.resTowerCount = 0;
            battle.mFateMode.RedVo.resPointCount = 970;
            Messenger.Broadcast("FateModeDataRefresh");
            Assert.Equal("∞", info.blueTimeRemain.text);
            Assert.Equal("10s", info.redTimeRemain.text);
            // Moving the sync start 125 s earlier turns the countdown from 10:00 to 7:55; each
            // check allows one second of slack.
            battle.GetBattleTimer().SyncStartTime -= 125;
            TestGame.Frames(1);
            Assert.Matches("^(07:55|07:54)$", info.battleTime.text);
        }
        finally
        {
            UnityEngine.Object.Destroy(go);
        }
    }

    [Fact]
    public void PveHeroSlotFollowsHpAndReviveAndItsClickRevivesOrSwitches()
    {
        EnterMatchWithTeams(2);
        Battle battle = BattleUitls.CurrentBattle;
        // A BattlePlayer holding both red heroes lets the slot hand control between them.
        battle.controlPlayer = new BattlePlayer();
        battle.controlPlayer.actorList.AddRange(battle.RedTeam.Members);
        BattleActor second = battle.RedTeam.Members[1];
        PVEModeHeroItem slot = new PVEModeHeroItem { Index = 1 };
        int hpChanges = 0;
        slot.PVEHeroHPValue.OnValueChanged += () => hpChanges++;

        // 1500 of hero 105's 3000 HP gives 0.5; the second refresh with unchanged HP raises no
        // event.
        second.actorInfo.attrib.SetAttrValue(AttrType.kHp, 1500);
        slot.OnRefreshHP();
        Assert.Equal(0.5f, slot.PVEHeroHP, 3);
        slot.OnRefreshHP();
        Assert.Equal(1, hpChanges);

        // Alive: a click hands control to this hero.
        slot.OnClick();
        Assert.Same(second, BattleUitls.GetOwnerControlledActor());
        slot.OnRefreshSelect(false);
        Assert.Equal(Vector3.one * 0.85f, slot.PVEHeroScale);

        // 4.6 s after death the slot shows 10, a revive fill of 0.69 and an empty HP bar. The
        // click during that countdown sends nothing, as the request count taken before it shows
        // later.
        second.actorInfo.attrib.bIsDead = true;
        second.actorInfo.lastDeadTime = Time.realtimeSinceStartup - 4.6f;
        slot.RefreshStatus();
        Assert.Equal("10", slot.PVEHeroStatusText);
        Assert.Equal(0.69f, slot.PVEReviveCD, 2);
        Assert.Equal(0f, slot.PVEHeroHP);
        int before = BattleRequests();
        slot.OnClick();
        // 20 s after death the revive-ready text shows. While the other red hero's AI is in battle
        // CanRevive is false and a click sends nothing; once it leaves battle a click sends one
        // request.
        second.actorInfo.lastDeadTime = Time.realtimeSinceStartup - 20f;
        second.m_AISystem = new AISystem { inBattle = true };
        slot.RefreshStatus();
        Assert.Equal(Localization.Get("Text_MobaGamePlayData_17"), slot.PVEHeroStatusText);
        battle.RedTeam.Members[0].m_AISystem = new AISystem { inBattle = true };
        Assert.False(slot.CanRevive());
        slot.OnClick();
        TestGame.Frames(2);
        Assert.Equal(before, BattleRequests());
        battle.RedTeam.Members[0].m_AISystem.inBattle = false;
        slot.OnClick();
        TestGame.Frames(2);
        Assert.Equal(before + 1, BattleRequests());
    }
}
