/*
 * Drives one SkinCrafter instance through every public call once and prints each call's int
 * answer. InitDecoration comes first and DeInitDecoration comes last. Skin loading, window and
 * thread choices, added skins, colour, animation and HSL edits run in between.
 */
#:project ../src/SkinCrafter.csproj
using System.Drawing;
using System.Runtime.CompilerServices;
using NorbeRel;

var sc = new SkinCrafter();
Show(sc.InitDecoration(true));
Show(sc.SetDecorationMode(1));
Show(sc.LoadSkinFromResource(100, 200));
Show(sc.ApplySkin());
Show(sc.ExcludeWnd(10, true));
Show(sc.IncludeWnd(11, false));
Show(sc.DoNotDecorate(12));
Show(sc.DoDecorate(13));
Show(sc.ClearWnd(12, false));
Show(sc.ExcludeThreadWindows(3, false));
Show(sc.IncludeThreadWindows(4, true));
Show(sc.AddAdditionalThread());
Show(sc.AddAdditionalThreadById(5));
Show(sc.DecorateAs(14, 2));
Show(sc.UpdateWindow(13));
Show(sc.UpdateControl(1001));
Show(sc.ApplyAddedSkin(13, 7));
Show(sc.SetWndTextColor(13, Color.Navy));
Show(sc.SetAlphaAnimation(13, 1, 10, 15));
// ModifyHSL is called for id 1 both before and after BeginHSL opens that id. In the tests, an id
// that has not been begun is refused with 0.
Show(sc.ModifyHSL(1, 0.5, 0.2, 0.1, 1.0));
Show(sc.BeginHSL(0, 1));
Show(sc.ModifyHSL(1, 0.5, 0.2, 0.1, 1.0));
Show(sc.EndHSL(1));
Show(sc.AboutSkinCrafter());
Show(sc.RemoveAddedSkin(7));
Show(sc.ApplyAddedSkin(13, 8));
Show(sc.DeleteAddedSkin(8));
Show(sc.DeleteAdditionalThreadById(5));
Show(sc.DeleteAdditionalThread());
Show(sc.RemoveSkin());
Show(sc.ClearSkin());
Show(sc.DeInitDecoration());

// CallerArgumentExpression fills call with the source text of the argument, such as
// sc.ApplySkin(), so each printed line names the call it answers.
static void Show(int answer, [CallerArgumentExpression(nameof(answer))] string call = "") =>
    Console.WriteLine($"{call}: {answer}");
