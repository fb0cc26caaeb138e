// Stand-in for the native skin engine (CSCSkin3, Module): it paints nothing, keeps what each call
// asks for and answers 1 when it takes a call, 0 when it refuses it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

internal struct CSCSkin3
{
}

internal sealed class Wnd
{
    public (bool on, int children) decorated;
    public int type;
    public (byte r, byte g, byte b) color;
    public (short type, short frames, short sleep) anim;
    public short? addedSkin;
}

internal sealed class Skin
{
    public bool started;
    public int mode;
    public (int module, int res) loaded;
    public Dictionary<int, Wnd> wnds = new();
    public HashSet<int> threads = new();
    public Dictionary<int, (bool include, int children)> threadWnds = new();
    public Dictionary<int, (int type, double h, double s, double l, double o)> hsl = new();
}

internal static unsafe class Module
{
    public static int skinDisposed;
    internal static readonly Dictionary<nint, Skin> skins = new();

    public static void* @new(uint size) => NativeMemory.AllocZeroed(size);

    public static int dx(CSCSkin3* p, int n)
    {
        skins[(nint)p] = new Skin();
        return 1;
    }

    public static int dy(CSCSkin3* p, int mode) => Keep(p, s => s.mode = mode);
    public static int dz(CSCSkin3* p) => Do(p, s => s.loaded.res != 0);
    public static int ea(CSCSkin3* p) => Do(p, s => true);
    public static int eb(CSCSkin3* p, int hWnd) => Do(p, s => true);
    public static int ec(CSCSkin3* p, int nID) => Do(p, s => true);
    public static int ed(CSCSkin3* p) => Keep(p, s => s.threads.Add(Environment.CurrentManagedThreadId));
    public static int ee(CSCSkin3* p, int id) => Keep(p, s => s.threads.Add(id));
    public static int ef(CSCSkin3* p) => Do(p, s => s.threads.Remove(Environment.CurrentManagedThreadId));
    public static int eg(CSCSkin3* p, int id) => Do(p, s => s.threads.Remove(id));
    public static int eh(CSCSkin3* p, int hWnd, int type) => Keep(p, s => WndOf(s, hWnd).type = type);
    public static int ei(CSCSkin3* p, int hWnd, short type, short frames, short sleep) =>
        Keep(p, s => WndOf(s, hWnd).anim = (type, frames, sleep));
    public static int ej(CSCSkin3* p, int hWnd, int c) => Keep(p, s => WndOf(s, hWnd).decorated = (false, c));
    public static int ek(CSCSkin3* p, int id, int c) => Keep(p, s => s.threadWnds[id] = (false, c));
    public static int el(CSCSkin3* p, int hWnd, int c) => Keep(p, s => WndOf(s, hWnd).decorated = (true, c));
    public static int em(CSCSkin3* p, int id, int c) => Keep(p, s => s.threadWnds[id] = (true, c));
    public static int en(CSCSkin3* p, int hWnd) => Keep(p, s => WndOf(s, hWnd).decorated = (true, 0));
    public static int eo(CSCSkin3* p, int hWnd) => Keep(p, s => WndOf(s, hWnd).decorated = (false, 0));
    public static int ep(CSCSkin3* p, int hWnd, byte r, byte g, byte b) => Keep(p, s => WndOf(s, hWnd).color = (r, g, b));
    public static int eq(CSCSkin3* p) => Keep(p, s => s.started = false, true);
    public static int er(CSCSkin3* p, int mode) => Keep(p, s => s.started = true, true);

    public static int es(CSCSkin3* p, int hModule, int hrsrc) => hrsrc == 0 ? 0 : Keep(p, s => s.loaded = (hModule, hrsrc));

    public static int eu(CSCSkin3* p, short id) => Do(p, s => Drop(s, id));
    public static int ev(CSCSkin3* p, short id) => Do(p, s => Drop(s, id));
    public static int ew(CSCSkin3* p, int hWnd, short id) => Keep(p, s => WndOf(s, hWnd).addedSkin = id);
    public static int ex(CSCSkin3* p) => Keep(p, s => s.loaded = default);
    public static int ey(CSCSkin3* p, int hWnd, int c) => Keep(p, s => s.wnds.Remove(hWnd));
    public static int ez(CSCSkin3* p, int type, int id) => Do(p, s => s.hsl.TryAdd(id, (type, 0, 0, 0, 0)));

    public static int fa(CSCSkin3* p, int id, double h, double sat, double l, double o) => Do(p, s =>
    {
        if (!s.hsl.TryGetValue(id, out var e))
        {
            return false;
        }
        s.hsl[id] = (e.type, h, sat, l, o);
        return true;
    });

    public static int fb(CSCSkin3* p, int id) => Do(p, s => s.hsl.Remove(id));

    public static int fc(CSCSkin3* p) => Keep(p, s => Console.WriteLine("About: the skin engine's stand-in."), true);

    // Calls other than init, deinit and about are refused while decoration is not started.
    private static int Do(CSCSkin3* p, Func<Skin, bool> act, bool always = false) =>
        skins.TryGetValue((nint)p, out var s) && (s.started || always) && act(s) ? 1 : 0;

    private static int Keep(CSCSkin3* p, Action<Skin> act, bool always = false) => Do(p, s =>
    {
        act(s);
        return true;
    }, always);

    private static Wnd WndOf(Skin s, int hWnd) => s.wnds.TryGetValue(hWnd, out var w) ? w : s.wnds[hWnd] = new Wnd();

    private static bool Drop(Skin s, short id)
    {
        var had = s.wnds.Values.Where(w => w.addedSkin == id).ToList();
        had.ForEach(w => w.addedSkin = null);
        return had.Count > 0;
    }
}
