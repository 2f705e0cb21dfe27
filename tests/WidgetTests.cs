/*
 * Exercises NGUI widgets, progress bars, effect controllers and a few scene helpers by building
 * small GameObject trees in code. Each test then steps the player loop with TestGame.Frames and
 * asserts on positions, fill amounts, activity and render state. The shared helpers often create
 * objects inactive, so components can be wired before activation runs their enable logic. Tests
 * that change the screen resolution, register a resource or add a listener undo it before
 * finishing. Timing is counted in frames, and the assertions place half a second after 15 frames
 * but by the 16th.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// UI widgets and effects in the player loop: each test builds the object tree a prefab would have.
public class WidgetTests
{
    /// <summary>
    /// Sets the active state before parenting, and attaches with worldPositionStays false so the
    /// local transform stays at identity under the parent. Passing active false lets a test add and
    /// configure components before Unity runs their Awake and OnEnable on activation.
    /// </summary>
    private static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Puts the widget on a new active child, sizes it and places it at local x. Tests pass an x
    /// such as 7 that no layout would choose, so a later position shows that a layout component
    /// moved the item.
    /// </summary>
    private static T Widget<T>(string name, GameObject parent, int w, int h, float x) where T : UIWidget
    {
        T widget = Go(name, parent).AddComponent<T>();
        widget.SetDimensions(w, h);
        widget.transform.localPosition = new Vector3(x, 0, 0);
        return widget;
    }

    /// <summary>
    /// NGUI reads the clip vector as center x, center y, width and height, so (0, 0, 300, 200)
    /// shows y from -100 to 100.
    /// </summary>
    private static UIPanel ClippedPanel(string name, Vector4 clip)
    {
        UIPanel panel = Go(name).AddComponent<UIPanel>();
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.baseClipRegion = clip;
        return panel;
    }

    [Fact]
    public void BetterGridMakesLaysOutAndCullsItems()
    {
        TestGame.Start();
        UIPanel panel = ClippedPanel("BetterGridPanel", new Vector4(0, 0, 300, 200));
        UIScrollView view = panel.gameObject.AddComponent<UIScrollView>();
        view.movement = UIScrollView.Movement.Vertical;
        // The prefab stays inactive, and the grid object is only activated once its panel, view
        // and prefab are assigned.
        GameObject item = Go("Item", null, false);
        item.AddComponent<UISprite>();
        GameObject gridGo = Go("Grid", panel.gameObject, false);
        UIBetterGrid grid = gridGo.AddComponent<UIBetterGrid>();
        grid.ScrollPanel = panel;
        grid.ScrollView = view;
        grid.ItemPrefab = item;
        gridGo.SetActive(true);

        List<DynamicData> datas = new List<DynamicData>();
        for (int i = 0; i < 10; i++) datas.Add(new DynamicData());
        List<DynamicData> inited = new List<DynamicData>();
        // The callback records the data each created item receives; the test expects one call per
        // entry, in list order.
        grid.Init(datas, (it, data) => inited.Add(data));

        Assert.Equal(datas, inited);
        Assert.Equal(10, gridGo.transform.childCount);
        Transform[] items = new Transform[10];
        for (int i = 0; i < 10; i++)
        {
            items[i] = gridGo.transform.GetChild(i);
            // Items stack downward 100 units apart, so item i sits at y = -100 * i.
            Assert.Equal(-100f * i, items[i].localPosition.y);
        }
        // With the clip covering y -100 to 100, item 1 at -100 is expected to be shown and item 2
        // at -200 to be culled.
        Assert.True(items[1].gameObject.activeSelf);
        Assert.False(items[2].gameObject.activeSelf);

        // After scrolling by 500 and one frame, the expected pattern shows items 3 to 6, at y -300
        // to -600, and hides the rest.
        view.MoveRelative(new Vector3(0, 500, 0));
        TestGame.Frames(1);
        bool[] shown = new bool[10];
        for (int i = 0; i < 10; i++) shown[i] = items[i].gameObject.activeSelf;
        Assert.Equal(new[] { false, false, false, true, true, true, true, false, false, false }, shown);

        // RemoveAll is expected to destroy every item, empty the very list given to Init, and put
        // the panel's clip offset and position back to zero.
        grid.RemoveAll();
        Assert.Equal(0, gridGo.transform.childCount);
        Assert.Empty(datas);
        Assert.Equal(Vector2.zero, panel.clipOffset);
        Assert.Equal(Vector3.zero, panel.transform.localPosition);
        Object.Destroy(panel.gameObject);
        Object.Destroy(item);
    }

    [Fact]
    public void LoopScrollViewMovesTheEndItemWhenOneEndShows()
    {
        TestGame.Start();
        // The clip is 80 wide around x = 150, so it covers x 110 to 190.
        UIPanel panel = ClippedPanel("LoopPanel", new Vector4(150, 0, 80, 100));
        UIScrollView view = panel.gameObject.AddComponent<UIScrollView>();
        GameObject gridGo = Go("Grid", panel.gameObject);
        UIGrid grid = gridGo.AddComponent<UIGrid>();
        grid.cellWidth = 100;
        UIWidget[] items = new UIWidget[5];
        // Each item starts at x = 7. After one frame the grid is expected to have laid them out at
        // 0, 100, 200, 300 and 400, using cellWidth 100.
        for (int i = 0; i < 5; i++) items[i] = Widget<UISprite>("Item" + i, gridGo, 100, 100, 7);
        gridGo.AddComponent<UILoopScrollView>();

        TestGame.Frames(1);
        for (int i = 0; i < 5; i++) Assert.Equal(100f * i, items[i].transform.localPosition.x);

        // After the view moves by 150, the end item 4 is expected to jump to x = -100, one cell
        // before item 0.
        view.MoveRelative(new Vector3(150, 0, 0));
        TestGame.Frames(1);
        Assert.Equal(-100f, items[4].transform.localPosition.x);
        // Two more frames must leave that layout alone: item 4 stays at -100 and item 3 keeps its
        // slot at 300, so the wrap is not repeated every frame.
        TestGame.Frames(2);
        Assert.Equal(-100f, items[4].transform.localPosition.x);
        Assert.Equal(300f, items[3].transform.localPosition.x);
        Object.Destroy(panel.gameObject);
    }

    /// <summary>
    /// Wires a 200 by 20 filled sprite as the foreground while the object is inactive, then
    /// activates it, so the bar starts with its foreground already assigned.
    /// </summary>
    private static T Bar<T>(GameObject parent, out UISprite fg) where T : UIProgressBar
    {
        GameObject go = Go("Bar", parent, false);
        T bar = go.AddComponent<T>();
        fg = Widget<UISprite>("Fg", go, 200, 20, 0);
        fg.type = UIBasicSprite.Type.Filled;
        bar.foregroundWidget = fg;
        go.SetActive(true);
        return bar;
    }

    [Fact]
    public void Progress2MovesItsLayersOverFramesAndHidesWhenDone()
    {
        TestGame.Start();
        GameObject go = Go("Progress2", null, false);
        UIProgress2 p = go.AddComponent<UIProgress2>();
        UISprite fg;
        AnimProgress bar = new AnimProgress { progressBar = Bar<UIProgressBar>(go, out fg), time = 1 };
        // The texture layer waits 0.5 seconds before animating, while the bar layer starts at
        // once; both texture layers start 200 wide.
        AnimProgress tex = new AnimProgress { style = 1, time = 1, delay = 0.5f, initWidth = 200, f = Widget<UITexture>("Tex", go, 200, 20, 0) };
        AnimProgress extend = new AnimProgress { style = 1, initWidth = 200, f = Widget<UITexture>("Ext", go, 200, 20, 0) };
        p.progressBars = new[] { bar, tex };
        p.extendProgressBar = extend;
        go.SetActive(true);

        // Right after the call the texture's uv width is expected to be 1000/1700. The extend
        // layer is expected to be 40 wide, its initWidth of 200 scaled by the same 0.2 that scales
        // its uv width.
        p.SetTargetWithExtendValue(500, 1000, 200, 1000);
        Assert.Equal(1000f / 1700f, tex.f.uvRect.width, 4);
        Assert.Equal(40, extend.f.width);
        Assert.Equal(0.2f * 1000f / 1700f, extend.f.uvRect.width, 4);

        // Six frames into the one second animation the bar's fill is expected between 0.1 and 0.3,
        // while the delayed texture layer still reads 0.
        TestGame.Frames(6);
        Assert.InRange(fg.fillAmount, 0.1f, 0.3f);
        Assert.Equal(0f, tex.Value);
        // After SetVisible(false, false) the foreground stays enabled for at least ten frames.
        // Once the layers finish, the bar rests at 0.5, the texture has shrunk to 100 wide and
        // both are disabled, while the root object stays active.
        p.SetVisible(false, false);
        TestGame.Frames(10);
        Assert.True(fg.enabled);
        TestGame.Frames(20);
        Assert.Equal(0.5f, fg.fillAmount, 4);
        Assert.Equal(100, tex.f.width);
        Assert.False(fg.enabled);
        Assert.False(tex.f.enabled);
        Assert.True(go.activeSelf);
        Object.Destroy(go);
    }

    [Fact]
    public void Progress3FillsItsLayerAndDrawsCappedGridMarks()
    {
        TestGame.Start();
        GameObject go = Go("Progress3", null, false);
        UIProgress3 p = go.AddComponent<UIProgress3>();
        UISprite fore = Widget<UISprite>("Fore", go, 200, 20, 0);
        AnimProgress3 layer = new AnimProgress3 { style = 4, registerType = 1, time = 1, dynamicFore = fore.gameObject.AddComponent<DynamicSprite>(), dynamicGrid = Go("Grid", go).AddComponent<DynamicGridMask>() };
        UISprite ext = Widget<UISprite>("Ext", go, 200, 20, 0);
        p.progressBars = new[] { layer };
        p.extendProgressBar = new AnimProgress3 { style = 1, registerType = 1, f = ext };
        go.SetActive(true);

        // With a max of 1000 and 100 per mark the grid gets 1000 / 100 = 10 marks, with
        // gridPercent 9.8, that is 98 / 10. The extend sprite fills to 300 / 1000 = 0.3 at once.
        p.SetTargetValue(1, 300, 1000, 100);
        Assert.Equal(10, layer.dynamicGrid.gridNum);
        Assert.Equal(9.8f, layer.dynamicGrid.gridPercent, 4);
        Assert.Equal(0.3f, ext.fillAmount, 4);
        TestGame.Frames(4);
        Assert.InRange(fore.fillAmount, 0.05f, 0.2f);
        // Hiding lets the fill complete to 0.3 and, unlike the UIProgress2 test, deactivates the
        // object.
        p.SetVisible(false, false);
        TestGame.Frames(10);
        Assert.Equal(0.3f, fore.fillAmount, 4);
        Assert.False(go.activeSelf);

        p.SetVisible(true, true);
        // With a max of 5000 the fill is 300 / 5000 = 0.06 straight after the call. 5000 / 100
        // would give 50 marks, but the count is expected capped at 18, sharing 98 among them.
        p.SetTargetValue(1, 300, 5000, 100, true);
        Assert.Equal(0.06f, fore.fillAmount, 4);
        Assert.Equal(18, layer.dynamicGrid.gridNum);
        Assert.Equal(98f / 18f, layer.dynamicGrid.gridPercent, 4);
        Object.Destroy(go);
    }

    [Fact]
    public void MobaSliderFillsItsThumbWithTheValue()
    {
        TestGame.Start();
        GameObject go = Go("MobaSlider", null, false);
        UISlider slider = go.AddComponent<UISlider>();
        UISprite fg = Widget<UISprite>("Fg", go, 200, 20, 0);
        // Left-pivoted at x = -100, the 200 wide foreground spans -100 to 100.
        fg.pivot = UIWidget.Pivot.Left;
        fg.transform.localPosition = new Vector3(-100, 0, 0);
        UISprite thumb = Widget<UISprite>("Thumb", go, 40, 40, 0);
        slider.foregroundWidget = fg;
        slider.thumb = thumb.transform;
        // Once the object is active and a frame has run, the thumb is expected to have been
        // switched to a filled sprite.
        go.AddComponent<UIMobaSlider>();
        go.SetActive(true);
        TestGame.Frames(1);

        Assert.Equal(UIBasicSprite.Type.Filled, thumb.type);
        // The thumb fill is expected to follow the value: 0 at 0, half at 0.1 and full by 0.5.
        slider.value = 0f;
        Assert.Equal(0f, thumb.fillAmount);
        slider.value = 0.1f;
        Assert.Equal(0.5f, thumb.fillAmount, 4);
        slider.value = 0.5f;
        Assert.Equal(1f, thumb.fillAmount);
        Object.Destroy(go);
    }

    [Fact]
    public void ProgressExtendStepsItsValueWithItsButtonsWithinZeroAndOne()
    {
        TestGame.Start();
        GameObject go = Go("Extend", null, false);
        UISprite fg;
        UIProgressExtend ext = go.AddComponent<UIProgressExtend>();
        ext.m_Slider = Bar<UISlider>(go, out fg);
        ext.m_AddButton = Go("Add", go);
        ext.m_subButton = Go("Sub", go);
        // Each button click steps the value by 0.25, starting from 0.5.
        ext.m_OnceScale = 0.25f;
        ext.m_Slider.value = 0.5f;
        int changes = 0;
        EventDelegate.Add(ext.onChange, () => changes++);
        go.SetActive(true);
        TestGame.Frames(1);

        // Three adds go 0.5, 0.75, 1, and then 1 again once clamped. The clamped click is no
        // change, so onChange fires only twice.
        for (int i = 0; i < 3; i++) UICamera.Notify(ext.m_AddButton, "OnClick", null);
        Assert.Equal(1f, ext.value);
        Assert.Equal(2, changes);
        // Five subtracts go 0.75, 0.5, 0.25, 0, and then 0 again once clamped, adding four
        // changes; the slider and its foreground follow down to 0.
        for (int i = 0; i < 5; i++) UICamera.Notify(ext.m_subButton, "OnClick", null);
        Assert.Equal(0f, ext.value);
        Assert.Equal(0f, ext.m_Slider.value);
        Assert.Equal(0f, fg.fillAmount);
        // Setting the slider directly shows up in value and counts as the seventh change.
        ext.m_Slider.value = 0.3f;
        Assert.Equal(0.3f, ext.value);
        Assert.Equal(7, changes);
        Object.Destroy(go);
    }

    [Fact]
    public void RootHeightFollowsTheScreenAspectAndKeepScaleKeepsItsScale()
    {
        TestGame.Start();
        GameObject go = Go("UIRoot");
        UIRoot root = go.AddComponent<UIRoot>();
        root.scalingStyle = UIRoot.Scaling.Constrained;
        UIRootScaleFitter fitter = go.AddComponent<UIRootScaleFitter>();
        UIKeepScale keep = Go("Keep", go).AddComponent<UIKeepScale>();
        // Each row is screen width, screen height and expected manual height. Wide screens keep
        // 640, while 1024 by 768 expects 853, which matches 640 × (1280/720) ÷ (1024/768).
        int[][] screens = { new[] { 1280, 720, 640 }, new[] { 1024, 768, 853 }, new[] { 2436, 1125, 640 }, new[] { 800, 400, 640 } };
        foreach (int[] s in screens)
        {
            Screen.SetResolution(s[0], s[1], true);
            // The fitter is re-enabled for each resolution and is expected to turn itself off
            // within two frames once it has applied.
            fitter.enabled = true;
            TestGame.Frames(2);
            Assert.False(fitter.enabled);
            Assert.Equal(s[2], root.manualHeight);
            // Root scale is 2 / manualHeight. The keep-scale child's y scale is manualHeight /
            // screen height, but no less than 1.5: for 800 by 400 that is 640 / 400 = 1.6, and for
            // 1280 by 720 it is 1.5.
            Assert.Equal(2f / s[2], go.transform.localScale.x, 5);
            Assert.Equal(Mathf.Max(1.5f, (float)s[2] / s[1]), keep.transform.localScale.y, 5);
        }
        // Puts back a windowed 1280 by 720 screen for the tests that follow.
        Screen.SetResolution(1280, 720, false);
        Object.Destroy(go);
    }

    [Fact]
    public void AutoDeactiveHidesAfterItsTime()
    {
        TestGame.Start();
        GameObject go = Go("Deactive");
        AutoDeactiveUIFX fx = go.AddComponent<AutoDeactiveUIFX>();
        fx.m_lastTime = 0.5f;
        // Half a second has not passed after 15 frames, and has by the 16th.
        TestGame.Frames(15);
        Assert.True(go.activeSelf);
        TestGame.Frames(1);
        Assert.False(go.activeSelf);
        // ResetToBegin restarts the timer, so reactivating grants another full lifetime.
        fx.ResetToBegin();
        go.SetActive(true);
        TestGame.Frames(15);
        Assert.True(go.activeSelf);
        Object.Destroy(go);
    }

    [Fact]
    public void OnEnableFXRestartsItsTweensAndAnimations()
    {
        TestGame.Start();
        GameObject go = Go("OnEnableFX", null, false);
        TweenScale tween = Go("Tween", go).AddComponent<TweenScale>();
        tween.from = Vector3.zero;
        tween.duration = 0.5f;
        NcCurveAnimation curve = Go("Curve", go).AddComponent<NcCurveAnimation>();
        curve.m_fDurationTime = 0.5f;
        go.AddComponent<UIOnEnableFX>();
        go.SetActive(true);
        // Twenty frames are enough for both the 0.5 second tween and the curve to finish.
        TestGame.Frames(20);
        Assert.Equal(Vector3.one, tween.transform.localScale);
        Assert.True(curve.IsEndAnimation());

        // Toggling the object off and on is expected to rewind the tween to near its zero start at
        // once. The curve restarts within a frame, and the tween finishes and disables itself 16
        // frames later.
        go.SetActive(false);
        go.SetActive(true);
        Assert.True(tween.transform.localScale.x < 0.1f);
        TestGame.Frames(1);
        Assert.False(curve.IsEndAnimation());
        TestGame.Frames(16);
        Assert.Equal(Vector3.one, tween.transform.localScale);
        Assert.False(tween.enabled);
        Object.Destroy(go);
    }

    /// <summary>
    /// Gives the effect prefab a renderer with a new additive particle material, plus a curve
    /// animation.
    /// </summary>
    private static GameObject Effect(string name)
    {
        GameObject fx = Go(name);
        fx.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Particles/Additive"));
        fx.AddComponent<NcCurveAnimation>();
        return fx;
    }

    [Fact]
    public void AliveFXSpawnsItsSocketEffectsAndFollowsTheSocket()
    {
        TestGame.Start();
        GameObject go = Go("Hero", null, false);
        GameObject socket = Go("Socket", go);
        socket.transform.localPosition = new Vector3(0, 2, 0);
        GameObject prefab = Effect("Aura");
        AliveFX alive = go.AddComponent<AliveFX>();
        alive.aliveFX.Add(new SocketedEffectInfo { effectPrefab = prefab, socket = socket.transform, localPosition = Vector3.up });
        // An entry with no prefab is expected to spawn nothing, which leaves a single alive
        // instance.
        alive.aliveFX.Add(new SocketedEffectInfo());
        // FollowTransOnly spawns the effect with no parent and moves it along with the socket each
        // frame instead.
        alive.defaultFX.Add(new SocketedEffectInfo { effectPrefab = prefab, socket = socket.transform, localPosition = Vector3.right, FollowTransOnly = true });
        alive.loopFX.Add(new SocketedEffectInfo { effectPrefab = prefab });
        alive.loopFxDelayTime = 0.5f;
        alive.loopFxIntervalTime = 1f;
        go.SetActive(true);

        Assert.Single(alive.aliveFXInstance);
        Transform parented = alive.aliveFX[0].insTrans;
        Assert.Same(socket.transform, parented.parent);
        // The socket at y 2 plus a localPosition of up gives world (0, 3, 0).
        Assert.Equal(new Vector3(0, 3, 0), parented.position);
        // The instance's material carries the separate alpha keyword and float while the prefab's
        // does not, so the instance renders with a distinct material.
        Material mat = parented.GetComponent<Renderer>().sharedMaterial;
        Assert.True(mat.IsKeywordEnabled("_SEPARATEALPHA_ON"));
        Assert.Equal(1f, mat.GetFloat("_SeparateAlpha"));
        Assert.False(prefab.GetComponent<Renderer>().sharedMaterial.IsKeywordEnabled("_SEPARATEALPHA_ON"));

        Transform follower = alive.defaultFX[0].insTrans;
        Assert.Null(follower.parent);
        go.transform.position = new Vector3(5, 0, 0);
        TestGame.Frames(1);
        // Moving the hero to x 5 puts the socket at (5, 2, 0), and the right offset brings the
        // follower to (6, 2, 0).
        Assert.Equal(new Vector3(6, 2, 0), follower.position);

        // Loop effects wait loopFxDelayTime: there is none after the one frame above, and one
        // after 15 more, 16 frames in all.
        Assert.Null(alive.loopFX[0].instance);
        TestGame.Frames(15);
        GameObject loop = alive.loopFX[0].instance;
        Assert.NotNull(loop);
        // One second later the loop instance is replaced, and the old one is destroyed, so its
        // Unity null check reads false.
        TestGame.Frames(30);
        Assert.NotSame(loop, alive.loopFX[0].instance);
        Assert.False(loop);

        // DisableAllEffect hides the instances; ResetPlay shows them again and leaves the
        // component enabled.
        alive.DisableAllEffect();
        Assert.False(parented.gameObject.activeSelf);
        alive.ResetPlay();
        Assert.True(parented.gameObject.activeSelf);
        Assert.True(alive.enabled);
        Object.Destroy(go);
        // Destroying the hero also removes the unparented follower within two frames.
        TestGame.Frames(2);
        Assert.False(follower);
        Object.Destroy(prefab);
    }

    [Fact]
    public void AnimationFxGroupPlaysTheAnimationsGroupAfterItsDelay()
    {
        TestGame.Start();
        GameObject go = Go("Model");
        AliveFX taunt = Go("Taunt", go).AddComponent<AliveFX>();
        AliveFX victory = Go("Victory", go).AddComponent<AliveFX>();
        AnimationFxGroup group = go.AddComponent<AnimationFxGroup>();
        group.tanut.Add(taunt);
        group.tanutDelayTime.Add(0.5f);
        group.victory.Add(victory);
        // Both AliveFX components are expected to be disabled after the first frame, until the
        // group plays them.
        TestGame.Frames(1);
        Assert.False(taunt.enabled);
        Assert.False(victory.enabled);

        // The taunt list plays after its 0.5 second delay: it is still off at 15 frames and on at
        // 16, and the victory list is untouched.
        group.playFxForAnimation("taunt");
        TestGame.Frames(15);
        Assert.False(taunt.enabled);
        TestGame.Frames(1);
        Assert.True(taunt.enabled);
        Assert.False(victory.enabled);

        // A call with "tanut" is expected to switch the taunt effects off within a frame.
        group.playFxForAnimation("tanut");
        TestGame.Frames(1);
        Assert.False(taunt.enabled);
        Object.Destroy(go);
    }

    [Fact]
    public void LODGroupExForcesItsLevel()
    {
        TestGame.Start();
        GameObject go = Go("Lod");
        LODGroup lod = go.AddComponent<LODGroup>();
        LODGroupEx ex = go.AddComponent<LODGroupEx>();
        ex.lodMode = LODGroupEx.LODMode.LOD_2;
        // A level forced before the first frame is expected to be cleared to -1 by then. ChangeLOD
        // then applies lodMode, and LOD_2 gives 2.
        lod.ForceLOD(1);
        TestGame.Frames(1);
        Assert.Equal(-1, lod.forcedLOD);
        ex.ChangeLOD();
        Assert.Equal(2, lod.forcedLOD);

        // On an object without a LODGroup, EditorChange is expected to add one and force level 0.
        LODGroupEx bare = Go("Bare").AddComponent<LODGroupEx>();
        bare.lodMode = LODGroupEx.LODMode.LOD_0;
        bare.EditorChange();
        Assert.Equal(0, bare.GetComponent<LODGroup>().forcedLOD);
        Object.Destroy(go);
        Object.Destroy(bare.gameObject);
    }

    [Fact]
    public void CameraAspectFollowsTheScreenOnMainCameraChanged()
    {
        TestGame.Start();
        GameObject cam = Go("Main Camera");
        cam.tag = "MainCamera";
        Camera camera = cam.AddComponent<Camera>();
        camera.aspect = 1.5f;
        GameObject go = Go("Adjust");
        go.AddComponent<CameraAspectAdjust>();
        // The resolution is put back before the assertion, so the aspect must be set while the
        // MainCameraChanged broadcast is handled: 2436 / 1125 ≈ 2.165.
        Screen.SetResolution(2436, 1125, true);
        Messenger.Broadcast("MainCameraChanged");
        Screen.SetResolution(1280, 720, false);
        Assert.Equal(2436f / 1125f, camera.aspect, 5);
        Object.Destroy(cam);
        Object.Destroy(go);
    }

    [Fact]
    public void BlurCtrlBroadcastsStartBlurForItsFrames()
    {
        TestGame.Start();
        int blurs = 0;
        Callback onBlur = () => blurs++;
        Messenger.AddListener("UI_StartBlur", onBlur);
        GameObject go = Go("Blur");
        go.AddComponent<UIBlurCtrl>().MaxCount = 3;
        // Nothing is broadcast before OnBlurMsg arrives.
        TestGame.Frames(2);
        Assert.Equal(0, blurs);
        go.SendMessage("OnBlurMsg");
        // After the message the test expects three UI_StartBlur broadcasts within three frames,
        // matching MaxCount, and only one more over the next three.
        TestGame.Frames(3);
        Assert.Equal(3, blurs);
        TestGame.Frames(3);
        Assert.Equal(4, blurs);
        // Removing the listener keeps later broadcasts away from this test's counter.
        Messenger.RemoveListener("UI_StartBlur", onBlur);
        Object.Destroy(go);
    }

    [Fact]
    public void ReleaseIsShowSetsItsStateAtStart()
    {
        TestGame.Start();
        GameObject hidden = Go("Hidden");
        hidden.AddComponent<UIReleaseIsShow>().m_ReleaseIsShow = false;
        GameObject shown = Go("Shown");
        shown.AddComponent<UIReleaseIsShow>();
        // The state is applied on the first frame, not when the component is added, and the
        // default leaves the object shown.
        Assert.True(hidden.activeSelf);
        TestGame.Frames(1);
        Assert.False(hidden.activeSelf);
        Assert.True(shown.activeSelf);
        Object.Destroy(hidden);
        Object.Destroy(shown);
    }

    [Fact]
    public void TriggerUIFXPlaysANamedEffectAtItsSizeAndDepth()
    {
        TestGame.Start();
        GameObject star = Effect("Star");
        // The star prefab carries a UIFX child so the trigger has somewhere to apply depth.
        Go("Fx", star).AddComponent<UIFX>();
        GameObject boom = Effect("Boom");
        GameObject go = Go("Trigger", null, false);
        TriggerUIFX trigger = go.AddComponent<TriggerUIFX>();
        trigger.fxs = new[]
        {
            new UIFXInfo { fxName = "star", fxPrefab = star, preCreate = true, size = 2, depth = 5, flipUP = true },
            new UIFXInfo { fxName = "boom", fxPrefab = boom, autoDestroy = true },
        };
        go.SetActive(true);
        // Activation pre-creates the star instance under the trigger, hidden until triggered.
        GameObject inst = trigger.fxs[0].inst;
        Assert.False(inst.activeSelf);
        Assert.Same(go.transform, inst.transform.parent);

        // Triggering shows the instance, scales it to size 2 on every axis and gives its UIFX
        // depth 5.
        trigger.TriggerEfx("star");
        Assert.True(inst.activeSelf);
        Assert.Equal(new Vector3(2, 2, 2), inst.transform.localScale);
        Assert.Equal(5, inst.GetComponentInChildren<UIFX>().depth);
        // The instance is hidden again after 61 frames. A second trigger is still shown at 59
        // frames, and flipUP turns it 180 degrees about y.
        TestGame.Frames(61);
        Assert.False(inst.activeSelf);
        trigger.TriggerEfx("star");
        TestGame.Frames(59);
        Assert.True(inst.activeSelf);
        Assert.Equal(180f, inst.transform.localRotation.eulerAngles.y, 1);

        // Each autoDestroy trigger adds a new instance, so with the star there are three children;
        // both boom instances are gone after 62 frames.
        trigger.TriggerEfx("boom");
        trigger.TriggerEfx("boom");
        Assert.Equal(3, go.transform.childCount);
        TestGame.Frames(62);
        Assert.Equal(1, go.transform.childCount);
        Object.Destroy(go);
        Object.Destroy(star);
        Object.Destroy(boom);
    }

    [Fact]
    public void AutoDestroyGivesItsEffectBackToItsHudPoolOrDestroysIt()
    {
        TestGame.Start();
        // The pooled resource path must be active for this test.
        Assert.True(ResPoolForNc.isInUse());
        GameObject plain = Go("Plain");
        // With a lifetime of 0, the plain effect is destroyed by the force-destroy broadcast
        // within a frame.
        plain.AddComponent<AutoDestroyUIFX>().m_lastTime = 0;
        GameObject hud = Go("Hud");
        AutoDestroyUIFX timed = hud.AddComponent<AutoDestroyUIFX>();
        timed.hudResPool = new HUDResPool();
        timed.m_lastTime = 0.5f;
        // Opted out of force destroy, the hud effect survives the broadcast and, after its 0.5
        // seconds, is only deactivated rather than destroyed.
        timed.EnableForceDestroy = false;

        Messenger.Broadcast("UI_ForceDestroyFx");
        TestGame.Frames(1);
        Assert.False(plain);
        Assert.True(hud.activeSelf);
        TestGame.Frames(15);
        Assert.True(hud);
        Assert.False(hud.activeSelf);
        Object.Destroy(hud);
    }

    [Fact]
    public void UIFXKeepsItsMaterialsAboveItsPanelAndFadesIn()
    {
        TestGame.Start();
        UIPanel panel = Go("FxPanel").AddComponent<UIPanel>();
        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        // The panel's render queue starts at 3100.
        panel.startingRenderQueue = 3100;
        GameObject go = Go("Fx", panel.gameObject, false);
        UIFX fx = go.AddComponent<UIFX>();
        fx.depth = 5;
        fx.isFadeIn = true;
        EffectMaterialScript mat = Effect("Glow").AddComponent<EffectMaterialScript>();
        mat.transform.SetParent(go.transform, false);
        go.SetActive(true);
        // The fade-in starts at alpha 0 on enable.
        Assert.Equal(0f, mat.material.color.a);

        TestGame.Frames(1);
        // The queue is the panel start plus the fx depth, 3100 + 5 = 3105, and it follows the
        // change to 3200 as 3205.
        Assert.Equal(3105, mat.renderQueue);
        // Alpha rises over the following frames and reaches 1 within 16 frames.
        Assert.InRange(mat.material.color.a, 0.01f, 0.2f);
        panel.startingRenderQueue = 3200;
        TestGame.Frames(15);
        Assert.Equal(3205, mat.renderQueue);
        Assert.Equal(1f, mat.material.color.a);
        Object.Destroy(panel.gameObject);
    }

    [Fact]
    public void ButtonClickImFxAddsItsPressEffectOnce()
    {
        TestGame.Start();
        GameObject fx = Go("FX_imbutton_press");
        // The press effect is loaded from this resource path, so the prefab is registered under it
        // before the button is used.
        Resources.Register("moba/Prefabs/UI/FXEffects/FX_imbutton_press", fx);
        GameObject btn = Go("Button");
        btn.AddComponent<ButtonClickImFxCtrl>();
        // Repeated presses, including the release between them, are expected to reuse one child
        // instance.
        UICamera.Notify(btn, "OnPress", true);
        UICamera.Notify(btn, "OnPress", false);
        UICamera.Notify(btn, "OnPress", true);
        Assert.Equal(1, btn.transform.childCount);
        Assert.True(btn.transform.GetChild(0).gameObject.activeSelf);

        // Deactivating the button removes the effect child after a frame, and the next press
        // creates a new one.
        btn.SetActive(false);
        TestGame.Frames(1);
        Assert.Equal(0, btn.transform.childCount);
        btn.SetActive(true);
        UICamera.Notify(btn, "OnPress", true);
        Assert.Equal(1, btn.transform.childCount);
        Resources.Unregister("moba/Prefabs/UI/FXEffects/FX_imbutton_press");
        Object.Destroy(btn);
        Object.Destroy(fx);
    }
}
