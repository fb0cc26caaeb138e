/*
 * These xUnit tests check each SkinCrafter call's answer, 1 when taken and 0 when refused, against
 * the Module engine. Start() begins decoration and finds, through reflection, the Skin record that
 * Module keeps for this wrapper. The tests can then assert on the values that were handed on, not
 * only on the answers.
 */
using System.Drawing;
using System.Reflection;
using NorbeRel;
using Xunit;

public class SkinCrafterTests
{
    /// <summary>
    /// xUnit creates a new class instance for each Fact, so each test gets its own wrapper, but
    /// Module.skins and Module.skinDisposed are static and shared.
    /// </summary>
    private readonly SkinCrafter sc = new SkinCrafter();

    // Starts decoration and gives the engine's kept state, to check what the wrapper handed on.
    private unsafe Skin Start()
    {
        Assert.Equal(1, this.sc.InitDecoration(true));
        // The private scSkin pointer comes back boxed as a System.Reflection.Pointer.
        // Pointer.Unbox turns it into the address that Module.skins is keyed by.
        var field = typeof(SkinCrafter).GetField("scSkin", BindingFlags.NonPublic | BindingFlags.Instance)!;
        return Module.skins[(nint)Pointer.Unbox(field.GetValue(this.sc)!)];
    }

    [Fact]
    public void CreatesASetUpSkinObject() => Assert.Equal(1, new SkinCrafter().InitDecoration(false));

    [Fact]
    public void StopsAndRestartsDecoration()
    {
        this.Start();
        Assert.Equal(1, this.sc.DeInitDecoration());
        // While decoration is stopped, the engine refuses calls such as UpdateWindow with 0, and
        // after Start it takes them again.
        Assert.Equal((1, 0), (Module.skinDisposed, this.sc.UpdateWindow(1)));
        this.Start();
        Assert.Equal((0, 1), (Module.skinDisposed, this.sc.UpdateWindow(1)));
    }

    [Fact]
    public void LoadsAppliesRemovesAndClearsASkin()
    {
        var s = this.Start();
        Assert.Equal(1, this.sc.LoadSkinFromResource(5, 7));
        Assert.Equal((5, 7), s.loaded);
        // After ClearSkin, the same ApplySkin that first gave 1 is expected to give 0, because no
        // loaded resource is left.
        Assert.Equal((1, 1, 1), (this.sc.ApplySkin(), this.sc.RemoveSkin(), this.sc.ClearSkin()));
        Assert.Equal(0, this.sc.ApplySkin());
    }

    [Fact]
    public void SetsModeDecoratesAsATypeAndRefreshes()
    {
        var s = this.Start();
        Assert.Equal((1, 1), (this.sc.SetDecorationMode(2), this.sc.DecorateAs(10, 3)));
        Assert.Equal((2, 3), (s.mode, s.wnds[10].type));
        Assert.Equal((1, 1), (this.sc.UpdateWindow(10), this.sc.UpdateControl(20)));
    }

    [Fact]
    public void ChoosesWindowsAndThreadWindows()
    {
        var s = this.Start();
        Assert.Equal((1, 1), (this.sc.ExcludeWnd(10, true), this.sc.IncludeWnd(11, false)));
        // The bool argument becomes a child count. ExcludeWnd(10, true) is stored as (false, 1),
        // and IncludeWnd(11, false) is stored as (true, 0).
        Assert.Equal(((false, 1), (true, 0)), (s.wnds[10].decorated, s.wnds[11].decorated));
        Assert.Equal((1, 1, 1), (this.sc.DoNotDecorate(11), this.sc.DoDecorate(10), this.sc.ClearWnd(11, true)));
        // ClearWnd drops the entry for window 11 altogether, while DoDecorate turns window 10 back
        // on.
        Assert.Equal((true, false), (s.wnds[10].decorated.on, s.wnds.ContainsKey(11)));
        Assert.Equal((1, 1), (this.sc.ExcludeThreadWindows(3, true), this.sc.IncludeThreadWindows(4, false)));
        Assert.Equal(((false, 1), (true, 0)), (s.threadWnds[3], s.threadWnds[4]));
    }

    [Fact]
    public void AddsAndDeletesThreads()
    {
        this.Start();
        Assert.Equal((1, 1), (this.sc.AddAdditionalThread(), this.sc.AddAdditionalThreadById(42)));
        Assert.Equal((1, 1), (this.sc.DeleteAdditionalThread(), this.sc.DeleteAdditionalThreadById(42)));
    }

    [Fact]
    public void AppliesRemovesAndDeletesAddedSkins()
    {
        this.Start();
        Assert.Equal((1, 1), (this.sc.ApplyAddedSkin(10, 4), this.sc.RemoveAddedSkin(4)));
        // The second DeleteAddedSkin(4) gives 0 because no window still holds added skin 4 after
        // the first delete.
        Assert.Equal((1, 1, 0), (this.sc.ApplyAddedSkin(11, 4), this.sc.DeleteAddedSkin(4), this.sc.DeleteAddedSkin(4)));
    }

    [Fact]
    public void SetsTextColourAndAlphaAnimation()
    {
        var s = this.Start();
        // The alpha value 9 is not handed on, so only red, green and blue (1, 2, 3) reach the
        // window.
        Assert.Equal((1, 1), (this.sc.SetWndTextColor(10, Color.FromArgb(9, 1, 2, 3)), this.sc.SetAlphaAnimation(10, 1, 8, 20)));
        Assert.True(s.wnds[10].color == (1, 2, 3) && s.wnds[10].anim == (1, 8, 20));
    }

    [Fact]
    public void EditsHslAndShowsAbout()
    {
        // About is taken before Start, unlike most calls.
        Assert.Equal(1, this.sc.AboutSkinCrafter());
        var s = this.Start();
        Assert.Equal((1, 1), (this.sc.BeginHSL(0, 5), this.sc.ModifyHSL(5, 0.1, 0.2, 0.3, 0.4)));
        // The entry keeps the type 0 given to BeginHSL together with the four values from
        // ModifyHSL.
        Assert.Equal(((0, 0.1, 0.2, 0.3, 0.4), 1), (s.hsl[5], this.sc.EndHSL(5)));
    }

    [Fact]
    public void RefusesCallsTheEngineCannotTake()
    {
        Assert.Equal(0, this.sc.SetDecorationMode(1));
        this.Start();
        // A resource of 0 is refused, so nothing is loaded and ApplySkin is refused too.
        Assert.Equal((0, 0), (this.sc.LoadSkinFromResource(5, 0), this.sc.ApplySkin()));
        // ModifyHSL is refused before its id is begun, and a second BeginHSL with the same id 6 is
        // refused as a duplicate.
        Assert.Equal((0, 1, 0), (this.sc.ModifyHSL(6, 0, 0, 0, 0), this.sc.BeginHSL(0, 6), this.sc.BeginHSL(0, 6)));
        // Once EndHSL has removed id 6, another EndHSL or ModifyHSL on it is refused.
        Assert.Equal((1, 0, 0), (this.sc.EndHSL(6), this.sc.EndHSL(6), this.sc.ModifyHSL(6, 0, 0, 0, 0)));
        // Thread 42 was never added and no window holds added skin 4, so both calls are refused.
        Assert.Equal((0, 0), (this.sc.DeleteAdditionalThreadById(42), this.sc.RemoveAddedSkin(4)));
    }
}
