using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

public class EditorTests : World
{
    /// <summary>
    /// Builds a clickable part tagged RedObj at z 3 with a fresh sprite. The delete test compares
    /// that sprite by reference with the delete panel's image.
    /// </summary>
    static GameObject Part(float x, float y)
    {
        GameObject part = Obj(true, "RedObj");
        Add<BoxCollider2D>(part);
        Add<SpriteRenderer>(part).sprite = new Sprite();
        part.transform.position = new Vector3(x, y, 3);
        return part;
    }

    /// <summary>
    /// RedactorMy is parented to the part, so it moves with it. The rotation test expects
    /// RedactorMy's world angle to stay 0 while the part turns.
    /// </summary>
    static RedactorObject Editable(GameObject part)
    {
        RedactorObject editable = Add<RedactorObject>(part);
        editable.RedactorMy = Obj();
        editable.RedactorMy.transform.SetParent(part.transform);
        return editable;
    }

    [Fact]
    public void EditorViews_SwitchSelectAndDeleteWithConfirm()
    {
        RedactorController editor = Add<RedactorController>();
        editor.RedactorCamera = MainCamera().gameObject;
        editor.GameCamera = MainCamera().gameObject;
        editor.RedactorCanvas = Obj(); editor.GameCanvas = Obj(); editor.PanelTutorial = Obj();
        editor.PanelDelAll = Obj(); editor.PanelDelOne = Obj();
        editor.ImgObj = Add<Image>().gameObject;
        GameObject a = Part(0, 0), b = Part(2, 0), c = Part(2, 2);
        // A collider tagged BTNRedactor at x -3 and an untagged one at x 4. The clicks below
        // expect the first to leave the selection alone and the second to clear it.
        Add<BoxCollider2D>(Obj(true, "BTNRedactor")).transform.position = new Vector3(-3, 0, 0);
        Add<BoxCollider2D>().transform.position = new Vector3(4, 0, 0);
        Step();
        Assert.False(editor.RedactorCamera.activeSelf || editor.RedactorCanvas.activeSelf);
        editor.OpenRedactor();
        Step();
        Assert.True(editor.RedactorCamera.activeSelf && editor.RedactorCanvas.activeSelf);
        Assert.False(editor.GameCamera.activeSelf || editor.GameCanvas.activeSelf);
        Assert.True(editor.PanelTutorial.activeSelf);
        editor.NonTutor();
        Assert.False(editor.PanelTutorial.activeSelf);
        // NonTutor only hides the panel for now. A second OpenRedactor shows it again until
        // GoTutor stores Tutor as 1, as checked near the end.
        editor.OpenRedactor();
        Assert.True(editor.PanelTutorial.activeSelf);

        // Clicking part a at the origin selects it.
        Click(0, 0);
        Assert.Same(a, editor.SetObj);
        Click(-3, 0);
        Assert.Same(a, editor.SetObj);
        Click(4, 0);
        Assert.Null(editor.SetObj);

        // The checks that follow expect a to still be selected after clicks on the button collider
        // and at (-3, 3), so DeleteObj offers a.
        Click(0, 0);
        Click(-3, 0);
        Click(-3, 3);
        editor.DeleteObj();
        Assert.True(editor.PanelDelOne.activeSelf);
        // The panel is expected to show the selected part's own sprite instance, compared by
        // reference.
        Assert.Same(a.GetComponent<SpriteRenderer>().sprite, editor.ImgObj.GetComponent<Image>().sprite);
        editor.NoDeleteObj();
        // Each answer is followed by a Step before the checks, so any destroy or panel change it
        // triggers has run.
        Step();
        Assert.False(a == null || editor.PanelDelOne.activeSelf);
        Click(0, 0);
        editor.DeleteObj();
        editor.YesDeleteObj();
        Step();
        Assert.True(a == null);

        // DeleteAllObj asks first. No keeps b and c; Yes removes both.
        editor.DeleteAllObj();
        Assert.True(editor.PanelDelAll.activeSelf);
        editor.NoDeleteAllObj();
        Step();
        Assert.False(b == null || c == null || editor.PanelDelAll.activeSelf);
        editor.DeleteAllObj();
        editor.YesDeleteAllObj();
        Step();
        Assert.True(b == null && c == null);

        editor.GoTutor();
        Assert.Equal(1, PlayerPrefs.GetInt("Tutor"));
        editor.OpenRedactor();
        Assert.False(editor.PanelTutorial.activeSelf);
        // GoMenu is expected to hand MainMenu to SplashUpDown and start its timer.
        editor.GoMenu();
        Assert.Equal("MainMenu", SplashUpDown.LoadedScene);
        Assert.True(SplashUpDown.startTimer);
        editor.CloseRedactor();
        Step();
        Assert.True(editor.GameCamera.activeSelf && !editor.RedactorCamera.activeSelf);
    }

    [Fact]
    public void EditingObject_SelectDragRotateAndReleaseOnRun()
    {
        MainCamera();
        RedactorObject a = Editable(Part(0, 0));
        a.isDynamic = true;
        Add<Rigidbody2D>(a.gameObject);
        RedactorObject b = Editable(Part(4, -2));
        // The static flag is set directly, so the first Step sees edit mode. RedactorMy is hidden
        // and the dynamic part's body is held Static.
        RedactorController.isRedactor = true;
        Step();
        Assert.False(a.RedactorMy.activeSelf);
        Assert.Equal(RigidbodyType2D.Static, a.GetComponent<Rigidbody2D>().bodyType);

        Click(0, 0);
        Assert.True(a.RedactorMy.activeSelf);
        // With down false, the mouse moves while the button is still held, so a follows the
        // pointer to (2, 1, 0). Its z is expected to be 0 even though Part built it at z 3.
        Click(2, 1, down: false);
        Assert.Equal(new Vector3(2, 1, 0).ToString(), a.transform.position.ToString());
        // Releasing the button ends the drag, so the later move to (-2, -2) leaves a at x 2.
        EngineHost.SetMouse(Vector3.zero, up: true);
        Step();
        Click(-2, -2, down: false);
        Assert.Equal(2, a.transform.position.x, 3);

        // Selecting b moves the shown RedactorMy from a to b.
        Click(4, -2);
        Assert.False(a.RedactorMy.activeSelf);
        Assert.True(b.RedactorMy.activeSelf);

        // Each step is 30 degrees: +30 - 30 - 30 gives -30, which reads back as 330 through the
        // 0..360 normalisation of eulerAngles.
        a.PlusAngle();
        Assert.Equal(30, a.transform.eulerAngles.z, 3);
        a.MinusAngle();
        a.MinusAngle();
        Assert.Equal(330, a.transform.eulerAngles.z, 3);
        Assert.Equal(0, a.RedactorMy.transform.eulerAngles.z, 3);

        // With the top panel open, a click on a at (2, 1) is expected not to select it.
        UIRedactor.isTopOpened = true;
        Click(2, 1);
        Assert.False(a.RedactorMy.activeSelf);

        // Leaving edit mode and starting the game gives the dynamic part back its Dynamic body and
        // hides b's RedactorMy.
        RedactorController.isRedactor = false;
        UIControllerGame.isGameStart = true;
        Step();
        Assert.Equal(RigidbodyType2D.Dynamic, a.GetComponent<Rigidbody2D>().bodyType);
        Assert.False(b.RedactorMy.activeSelf);
    }

    [Fact]
    public void QuickBar_BuyFillSpawnClearAndPanels()
    {
        // The camera at (3, 2) is where BtnSets0 is later expected to spawn the part, with z 0.
        MainCamera(3, 2);
        BtnRedactor button = Add<BtnRedactor>();
        button.MyCost = 100;
        button.MyId = 1;
        button.Loock = Obj();
        button.costText = Add<Text>();
        RedactorPanelCells bar = Add<RedactorPanelCells>();
        bar.Cells = Enumerable.Range(0, 7).Select(i => Add<Image>().gameObject).ToArray();
        bar.Obj = Enumerable.Range(0, 9).Select(i => new Sprite()).ToArray();
        bar.Prefabs = new GameObject[2];
        bar.Prefabs[1] = EngineHost.Prefab(Editable(Part(0, 0)).gameObject);
        UIRedactor panels = Add<UIRedactor>();
        panels.Top = Add<Animator>();
        panels.Bottom = Add<Animator>();
        panels.TopUpDown = Obj();
        panels.BottomUpDown = Obj();
        // 99 is one short of MyCost 100, so the first buy leaves Loock shown. With 150 the buy
        // hides Loock and leaves 150 - 100 = 50.
        PlayerPrefs.SetInt("Money", 99);
        Step();
        Assert.Equal("100", button.costText.text);
        button.BuyThisObj();
        Assert.True(button.Loock.activeSelf);
        PlayerPrefs.SetInt("Money", 150);
        button.BuyThisObj();
        Assert.False(button.Loock.activeSelf);
        Assert.Equal(50, PlayerPrefs.GetInt("Money"));

        // Repeated buys of the owned item put id 1 into the bar once. A value of -1 marks each of
        // the six empty cells.
        button.BuyThisObj();
        Step();
        button.BuyThisObj();
        Step();
        Assert.Equal(new[] { 1, -1, -1, -1, -1, -1, -1 }, bar.Mass);
        Assert.Same(bar.Obj[1], bar.Cells[0].GetComponent<Image>().sprite);
        // Setting the static Ids and IsReading and then stepping adds ids 2 to 8. Only seven cells
        // exist, so id 8 is left out.
        for (int id = 2; id <= 8; id++)
        {
            RedactorPanelCells.Ids = id;
            RedactorPanelCells.IsReading = true;
            Step();
        }
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, bar.Mass);

        // Spawns the prefab registered at Prefabs[1] for Mass[0] = 1, with its RedactorMy still
        // parented to it.
        bar.BtnSets0();
        GameObject spawned = GameObject.FindGameObjectWithTag("RedObj");
        Assert.Equal(new Vector3(3, 2, 0).ToString(), spawned.transform.position.ToString());
        Assert.Same(spawned.transform, spawned.GetComponent<RedactorObject>().RedactorMy.transform.parent);

        // Opening the bottom panel is expected to set BottomState to 1 and flip BottomUpDown with
        // a y scale of -1.
        panels.OpenCloseBottom();
        Assert.Equal(1, panels.Bottom.GetInteger("BottomState"));
        Assert.Equal(-1, panels.BottomUpDown.transform.localScale.y);
        // Removing cell 1's id 2 shifts the rest left to {1, 3, 4, 5, 6, 7, -1}. Cell 1 then shows
        // Obj[3] and the last cell's sprite is cleared.
        bar.BtnSets1();
        Assert.Equal(new[] { 1, 3, 4, 5, 6, 7, -1 }, bar.Mass);
        Assert.Same(bar.Obj[3], bar.Cells[1].GetComponent<Image>().sprite);
        Assert.Null(bar.Cells[6].GetComponent<Image>().sprite);

        // Opening the top panel is expected to close the bottom one. A second OpenCloseTop leaves
        // both flags false.
        panels.OpenCloseTop();
        Assert.Equal(1, panels.Top.GetInteger("TopState"));
        Assert.Equal(0, panels.Bottom.GetInteger("BottomState"));
        Assert.Equal(1, panels.BottomUpDown.transform.localScale.y);
        Assert.Equal(-1, panels.TopUpDown.transform.localScale.y);
        panels.OpenCloseTop();
        Assert.False(UIRedactor.isTopOpened || UIRedactor.isBottomOpened);
    }

    /// <summary>
    /// A savable object tagged Saved at height 2. The round-trip test reads its x and z angle back
    /// as the xP and zR attributes.
    /// </summary>
    static SavableObj Saved(string name, float x, float z)
    {
        SavableObj saved = Add<SavableObj>(Obj(true, "Saved"));
        saved.MyName = name;
        saved.transform.position = new Vector3(x, 2, 0);
        saved.transform.eulerAngles = new Vector3(0, 0, z);
        return saved;
    }

    [Fact]
    public void SaveAndLoad_EditorLevelRoundTripsThroughLvlXml()
    {
        // A fresh folder under the temporary path keeps LVL.xml apart from other runs. The folder
        // is removed at the end.
        string folder = Path.Combine(Path.GetTempPath(), "lvl-" + Guid.NewGuid());
        EngineHost.SetPersistentDataPath(folder);
        // The loads below are expected to instantiate these registered prefabs by MyName.
        EngineHost.RegisterAsset("Saw", EngineHost.Prefab(Saved("Saw", 0, 0).gameObject));
        EngineHost.RegisterAsset("TNT", EngineHost.Prefab(Saved("TNT", 0, 0).gameObject));
        SaverLoader saver = null;
        // Saving in the Redactor scene is expected to write one instance element per object, in
        // creation order, with MyName as its value.
        Scene("Redactor", () =>
        {
            saver = Add<SaverLoader>();
            Saved("Saw", 1, 30);
            Saved("TNT", -4, 0);
        });
        saver.Save();
        XElement[] saved = XDocument.Load(Path.Combine(folder, "LVL.xml")).Root.Elements("instance").ToArray();
        Assert.Equal(new[] { "Saw", "TNT" }, saved.Select(e => e.Value));
        Assert.Equal("-4", (string)saved[1].Attribute("xP"));
        Assert.Equal("30", (string)saved[0].Attribute("zR"));

        // The same builder serves both loads of LVL1. The first load finds the file and brings
        // back Saw at x 1 and 30 degrees, while objects stays empty, so Save then writes an empty
        // root.
        Action level = () => saver = Add<SaverLoader>();
        Scene("LVL1", level);
        GameObject[] loaded = GameObject.FindGameObjectsWithTag("Saved");
        Assert.Equal(2, loaded.Length);
        Assert.Equal(1, loaded[0].transform.position.x);
        Assert.Equal(30, loaded[0].transform.eulerAngles.z, 3);
        Assert.Empty(saver.objects);
        saver.Save();
        Assert.Empty(XDocument.Load(Path.Combine(folder, "LVL.xml")).Root.Elements());

        // Without LVL.xml, loading LVL1 is expected to create nothing.
        File.Delete(Path.Combine(folder, "LVL.xml"));
        Scene("LVL1", level);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Saved"));
        Directory.Delete(folder, true);
    }
}
