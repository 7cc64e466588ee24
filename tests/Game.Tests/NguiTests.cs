// Tests of the NGUI stand-in, driven through the game's own UI classes in the engine's frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class NguiTests : IDisposable
    {
        public NguiTests()
        {
            EngineHost.Reset();
            EngineHost.Init(Path.Combine(Path.GetTempPath(), "ngui-tests-" + Guid.NewGuid().ToString("N")));
            ForgetGameUi();
        }

        public void Dispose()
        {
            ForgetGameUi();
            EngineHost.Reset();
        }

        // The game fills its window registry (AllWndInstance) and the manager's (cWndManager) static
        // tables once per run; they are emptied before and after each test so that each starts the UI
        // afresh and leaves none behind for the next. The other tests that open windows call it too.
        internal static void ForgetGameUi()
        {
            foreach (string name in new[] { "mWndDict", "mResidentWndGroup", "mNormalWndStack" })
            {
                object table = typeof(cWndManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                table.GetType().GetMethod("Clear").Invoke(table, null);
            }
            typeof(cWndManager).GetField("_mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            typeof(AllWndInstance).GetProperty("Instance").SetValue(null, null);
        }

        // The game's popup on a blank prefab placeholder: Start finds its buttons and label by path
        // (blank children), wires the buttons through UIEventListener; a click on "Ok" hides it.
        static UIBuySkillPointComponent OpenBuySkillPoint()
        {
            GameObject wnd = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/BuySkillPoint"));
            // The prefab's label widget, which a placeholder doesn't hold.
            wnd.transform.Find("BuySkillPoint/Label").gameObject.AddComponent<UILabel>();
            UIBuySkillPointComponent comp = wnd.AddComponent<UIBuySkillPointComponent>();
            EngineHost.RunFrame();
            return comp;
        }

        [Fact]
        public void ClickOnGameWindowReachesItsHandler()
        {
            UIBuySkillPointComponent comp = OpenBuySkillPoint();
            GameObject wnd = comp.gameObject;

            comp.setDate("Buy 10 skill points?");
            Assert.Equal("Buy 10 skill points?", wnd.transform.Find("BuySkillPoint/Label").GetComponent<UILabel>().text);

            UICamera.Click(wnd.transform.Find("BuySkillPoint/Ok").gameObject);
            Assert.False(wnd.activeSelf);
        }

        // The game's window registry (AllWndInstance) and manager (cWndManager) over blank prefab
        // placeholders. The "UI Root" prefab holds the NGUI root, the UI camera and the anchor the
        // windows hang under, as the game's prefab does.
        static void StartGameUi()
        {
            GameObject uiRoot = Resources.Load<GameObject>("UI Root");
            uiRoot.AddComponent<UIRoot>();
            uiRoot.transform.Find("UICamera").gameObject.AddComponent<Camera>();
            uiRoot.transform.Find("UICamera").gameObject.AddComponent<UICamera>();
            uiRoot.transform.Find("UICamera/Anchor").gameObject.AddComponent<UIAnchor>();
            AllWndInstance.Init();

            // The touch-notice window's prefab, handed to its controller as the loader would: its
            // panel and two labels are widgets the placeholder doesn't hold.
            GameObject notice = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("P_TouchNoticeWnd"));
            notice.AddComponent<UIPanel>();
            notice.transform.Find("Anchors/Desc/Content").gameObject.AddComponent<UILabel>();
            notice.transform.Find("Anchors/Desc/Title").gameObject.AddComponent<UILabel>();
            AllWndInstance.Instance.TouchNoticeWndInstance.WndRootGameobject = notice;
        }

        static string NoticeText()
            => AllWndInstance.Instance.TouchNoticeWndInstance.WndRootGameobject.transform
                .Find("Anchors/Desc/Content").GetComponent<UILabel>().text;

        // The login window's register sub-panel, on the login prefab's placeholder whose three inputs
        // are the prefab's UIInput widgets. The login window's controller finds its sub-panels on the
        // prefab as its Open does, and switches to the register panel as the login panel's register
        // button does; the login panel's own start (server list, model) is the login path's.
        static RegisterWndComponent OpenRegisterPanel()
        {
            GameObject wnd = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("P_LoginWnd"));
            foreach (string field in new[] { "UserName", "Password", "PasswordAgain" })
                wnd.transform.Find("RegisterWnd/WndTitle/" + field + "/Input").gameObject.AddComponent<UIInput>();
            LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
            login.WndRootGameobject = wnd;
            login.AddReference();
            login.OpenSubPanel(login.registerComp.PanelIndex);
            return login.registerComp;
        }

        static void Type(Component panel, string field, string text)
            => panel.transform.Find("WndTitle/" + field + "/Input").GetComponent<UIInput>().value = text;

        [Fact]
        public void RegisterClickWithUnequalPasswordsShowsTheGamesNotice()
        {
            StartGameUi();
            RegisterWndComponent comp = OpenRegisterPanel();
            Type(comp, "UserName", "player1");
            Type(comp, "Password", "secret1");
            Type(comp, "PasswordAgain", "secret2");

            UICamera.Click(comp.transform.Find("WndTitle/ButtonRegister").gameObject);

            Assert.True(AllWndInstance.Instance.TouchNoticeWndInstance.IsOpen());
            Assert.Equal("[ffffff]两次输入的密码不一致[-]", NoticeText());
        }

        // The notice pops open with the manager's scale tween (0 to 1 with an overshoot key at 3/4)
        // and closes itself 1.5 s after its text was set.
        [Fact]
        public void RegisterClickWithoutAccountShowsANoticeThatScalesInAndClosesItself()
        {
            StartGameUi();
            RegisterWndComponent comp = OpenRegisterPanel();
            UICamera.Click(comp.transform.Find("WndTitle/ButtonRegister").gameObject);
            Assert.Equal("[ffffff]请输入账号[-]", NoticeText());

            TouchNoticeWnd notice = AllWndInstance.Instance.TouchNoticeWndInstance;
            Transform panel = notice.WndRootGameobject.transform.Find("Anchors");
            Assert.Equal(0f, panel.localScale.x, 3);
            EngineHost.RunFor(0.3f * 0.75f);
            Assert.InRange(panel.localScale.x, 1.2f, 1.31f);
            EngineHost.RunFor(0.2f);
            Assert.Equal(1f, panel.localScale.x, 3);

            EngineHost.RunFor(0.9f);
            Assert.True(notice.IsOpen());
            EngineHost.RunFor(0.3f);
            Assert.False(notice.IsOpen());
        }

        [Fact]
        public void TapOnTheNoticeBackdropClosesItAtOnce()
        {
            StartGameUi();
            RegisterWndComponent comp = OpenRegisterPanel();
            UICamera.Click(comp.transform.Find("WndTitle/ButtonRegister").gameObject);
            TouchNoticeWnd notice = AllWndInstance.Instance.TouchNoticeWndInstance;
            Assert.True(notice.IsOpen());

            UICamera.Click(notice.WndRootGameobject.transform.Find("BG").gameObject);
            Assert.False(notice.IsOpen());
        }

        // The login window's confirm sub-panel, whose widgets are its serialized fields (the
        // placeholder fills them); its buttons take one click per 0.58 s, as it sets them up.
        [Fact]
        public void ConfirmPanelDropsASecondClickWithinItsInterval()
        {
            GameObject wnd = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("P_LoginWnd"));
            LoginWndConfirmWndComp comp = wnd.transform.Find("LoginWndConfirmWnd").gameObject.AddComponent<LoginWndConfirmWndComp>();
            int oks = 0;
            comp.SetData("Bind the guest account first?", () => oks++, null, true, "Bind", "Register");
            comp.Show();
            Assert.Equal("Bind", comp.LblBtnOk.text);
            Assert.Equal("绑定提示", comp.LblTitle.text);

            UICamera.Click(comp.BtnOk);
            Assert.Equal(1, oks);
            comp.SetData("Bind the guest account first?", () => oks++, null, true);
            UICamera.Click(comp.BtnOk);
            Assert.Equal(1, oks);

            EngineHost.RunFor(0.6f);
            UICamera.Click(comp.BtnOk);
            Assert.Equal(2, oks);
        }

        [Fact]
        public void ClickOnHiddenWindowIsNotDelivered()
        {
            UIBuySkillPointComponent comp = OpenBuySkillPoint();
            GameObject cancel = comp.transform.Find("BuySkillPoint/Cancel").gameObject;
            int clicks = 0;
            UIEventListener.Get(cancel).onClick += go => clicks++;

            UICamera.Click(cancel);
            Assert.False(comp.gameObject.activeSelf);
            Assert.Equal(1, clicks);

            // An inactive object gets no notifications, as NGUI's raycast never hits it.
            UICamera.Click(cancel);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void GameTableLaysOutChildrenByTheirWidgetWidths()
        {
            GameObject root = new GameObject("Table");
            UITableHorizontal table = root.AddComponent<UITableHorizontal>();
            table.padding = new Vector2(5f, 0f);
            int[] widths = { 100, 40, 60 };
            GameObject[] cells = new GameObject[widths.Length];
            for (int i = 0; i < widths.Length; i++)
            {
                cells[i] = new GameObject("cell" + i);
                cells[i].transform.parent = root.transform;
                cells[i].AddComponent<UISprite>().width = widths[i];   // centred on the cell's origin
            }
            GameObject hidden = new GameObject("hidden");
            hidden.transform.parent = root.transform;
            hidden.AddComponent<UISprite>();
            hidden.SetActive(false);

            table.Reposition();

            // Each cell starts where the one before ended, plus padding on both sides of every cell.
            Assert.Equal(55f, cells[0].transform.localPosition.x, 3);
            Assert.Equal(100f + 10f + 20f + 5f, cells[1].transform.localPosition.x, 3);
            Assert.Equal(100f + 40f + 20f + 30f + 5f, cells[2].transform.localPosition.x, 3);
            Assert.Equal(0f, hidden.transform.localPosition.x);
        }

        [Fact]
        public void GridRepositionsActiveChildrenInRows()
        {
            GameObject root = new GameObject("Grid");
            UIGrid grid = root.AddComponent<UIGrid>();
            grid.cellWidth = 100;
            grid.cellHeight = 50;
            grid.maxPerLine = 2;
            GameObject[] c = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                c[i] = new GameObject("c" + i);
                c[i].transform.parent = root.transform;
            }
            c[1].SetActive(false);

            grid.Reposition();

            Assert.Equal(new Vector3(0, 0, 0), c[0].transform.localPosition);
            Assert.Equal(new Vector3(100, 0, 0), c[2].transform.localPosition);
            Assert.Equal(new Vector3(0, -50, 0), c[3].transform.localPosition);
        }

        [Fact]
        public void GameAlphaTweenFadesAndFiresOnFinishedOnce()
        {
            GameObject go = new GameObject("SenceEffect");
            UISprite sprite = go.AddComponent<UISprite>();
            HayBattleSenceEffect effect = go.AddComponent<HayBattleSenceEffect>();
            effect.SetEnable(false);
            effect.from = 1f;
            effect.to = 0f;
            effect.duration = 0.5f;
            int finished = 0;
            effect.AddOnFinished(() => finished++);

            effect.SetEnable(true);
            EngineHost.RunFor(0.25f);
            Assert.InRange(sprite.alpha, 0.3f, 0.7f);
            Assert.Equal(0, finished);

            EngineHost.RunFor(0.5f);
            Assert.Equal(1, finished);
            Assert.Equal(0f, sprite.alpha);
            Assert.False(effect.enabled);
        }

        // The stat popups' shared flow (UIFlowListBase2): an OnEnd that starts a flow back on the
        // same object, as a roll back does, has that flow played to its end.
        [Fact]
        public void FlowStartedFromOnEndPlaysToItsEnd()
        {
            GameObject root = new GameObject("gc");
            GameObject row = new GameObject("0");
            row.transform.parent = root.transform;
            List<GameObject> rows = new List<GameObject> { row };
            List<Vector3> low = new List<Vector3> { Vector3.zero };
            List<Vector3> high = new List<Vector3> { new Vector3(0f, 100f, 0f) };
            UIFlowListBase2 flow = UIFlowListBase2.Get(root);
            int ends = 0;
            flow.OnEnd = () =>
            {
                if (++ends == 1)
                    flow.StartFlow(rows, high, low, 0.5f, 0f, iTween.EaseType.linear);
            };

            flow.StartFlow(rows, low, high, 0.5f, 0f, iTween.EaseType.easeInCirc);
            EngineHost.RunFor(0.6f);
            Assert.Equal(1, ends);
            EngineHost.RunFor(0.25f);
            Assert.InRange(row.transform.localPosition.y, 10f, 90f);

            EngineHost.RunFor(0.35f);
            Assert.Equal(2, ends);
            Assert.Equal(0f, row.transform.localPosition.y, 3);
        }

        // The battle overlay's manager: showing a second effect while the first plays stops the
        // first and plays the second.
        [Fact]
        public void SecondBattleSenceEffectStopsTheFirst()
        {
            GameObject root = new GameObject("BattleComp");
            GameObject alpha = new GameObject("AlphaCross");
            alpha.transform.parent = root.transform;
            alpha.AddComponent<UISprite>();
            HayBattleSenceEffect first = alpha.AddComponent<HayBattleSenceEffect>();
            HayBattleSenceEffect second = alpha.AddComponent<HayBattleSenceEffect>();
            second.m_strEffectName = "SenceEffect2";
            HayBattleCompMgr mgr = root.AddComponent<HayBattleCompMgr>();
            EngineHost.RunFrame();

            mgr.ShowSenceEffectByName("SenceEffect1");
            EngineHost.RunFor(0.1f);
            mgr.ShowSenceEffectByName("SenceEffect2");

            Assert.False(first.enabled);
            Assert.True(second.enabled);
        }
    }
}
