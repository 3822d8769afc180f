/*
 * Tests the Lua layer. A view subclass runs a script in its own table, driven by Init, Update and
 * Destroy. A syntax error is reported with the chunk name. A patch text fed through the shared
 * patch manager replaces a method with xlua.hotfix until a nil hotfix takes it back.
 */
using BririBex;
using PureMVC.Patterns;
using UnityEngine;
using XLua;
using Xunit;

public class XLuaTests
{
    class ScriptedView : RALREVANViewBase
    {
        public ScriptedView() : base("view.assetbundle", "ScriptedView", 1)
        {
            // The object must exist before the script runs, because the script's Init sets
            // self._view.name.
            _view = new GameObject("ScriptedView");
        }

        public void Run(string script)
        {
            // The chunk name passed here is what the error test expects to find in the exception
            // message.
            CreateUITable(script, "ScriptedView.lua.txt");
        }
    }

    [Fact]
    public void ViewScriptRunsInItsOwnTableThroughInitUpdateAndDestroy()
    {
        ScriptedView view = new ScriptedView();
        GameObject go = view._view;
        view.Run(@"
            elapsed = 0
            function Init() self._view.name = 'ready' end
            function Update(dt) elapsed = elapsed + dt end
            function Destroy() self._view.name = 'closed' end");
        // Init has already run inside CreateUITable, before Update is ever called.
        Assert.Equal("ready", go.name);

        view.Update(0.25f);
        view.Update(0.5f);
        double elapsed;
        view.CurrLuaTable.Get("elapsed", out elapsed);
        // 0.25 + 0.5 gives 0.75, which is compared to six decimal places.
        Assert.Equal(0.75, elapsed, 6);
        object global;
        LuaViewBase.m_kLuaEnv.Global.Get("elapsed", out global);
        // The script's global assignment must stay in the view's table and not reach the shared
        // environment.
        Assert.Null(global);

        view.Destroy();
        Assert.Equal("closed", go.name);
    }

    [Fact]
    public void ViewScriptErrorSurfacesWithItsChunkName()
    {
        LuaException e = Assert.Throws<LuaException>(() => new ScriptedView().Run("function Init( end"));
        Assert.Contains("ScriptedView", e.Message);
    }

    [Fact]
    public void PatchReplacesAHotfixedMethodUntilItIsTakenBack()
    {
        RALREVANPatchManager patches = RALREVANPatchManager.Instance;
        RALREVANPatchResource patch = new RALREVANPatchResource(1, "clipboard", "patch.txt", 1);
        // The patch is put straight into the dictionary so that Repair runs its text.
        patches._textDic["clipboard"] = patch;
        RALREVANCleanClipboardCController command = new RALREVANCleanClipboardCController();
        try
        {
            patch._text = @"xlua.hotfix(CS.BririBex.RALREVANCleanClipboardCController, 'Execute', function(self, note)
                CS.UnityEngine.GUIUtility.systemCopyBuffer = 'patched ' .. note.Body
            end)";
            patches.Repair();
            command.Execute(new Notification("clean", "by lua"));
            Assert.Equal("patched by lua", GUIUtility.systemCopyBuffer);

            patch._text = "xlua.hotfix(CS.BririBex.RALREVANCleanClipboardCController, 'Execute', nil)";
            patches.Repair();
            command.Execute(new Notification("clean", "by lua"));
            // Once the hotfix is set to nil, the unpatched Execute runs and must leave the
            // clipboard empty.
            Assert.Equal(string.Empty, GUIUtility.systemCopyBuffer);
        }
        finally
        {
            // Always undo the hotfix and unregister the patch, since the manager is a shared
            // singleton.
            patch._text = "xlua.hotfix(CS.BririBex.RALREVANCleanClipboardCController, 'Execute', nil)";
            patches.Repair();
            patches._textDic.Remove("clipboard");
        }
    }
}
