/*
 * Wraps a native CSCSkin3 pointer that the class creates once and passes to every call. The
 * constructor gets the pointer from Module.@new(1u) and passes it to Module.dx. After that, each
 * public method forwards the pointer and its own arguments to one Module function and returns that
 * function's int result unchanged. Before forwarding, bool arguments become 1 or 0, and a Color is
 * reduced to its red, green and blue bytes. InitDecoration and DeInitDecoration also set the
 * shared static Module.skinDisposed flag to 0 or 1.
 */
using System.Runtime.InteropServices;

namespace NorbeRel
{
    public class SkinCrafter
    {
        /// <summary>
        /// Set only in the constructor and never reassigned or released by code in this class, so
        /// every instance keeps one pointer for its whole life.
        /// </summary>
        private unsafe CSCSkin3* scSkin;

        public unsafe SkinCrafter()
        {
            // The pointer is cast and stored before Module.dx runs, so no public method can see an
            // unset field.
            this.scSkin = (CSCSkin3*)Module.@new(1u);
            Module.dx(this.scSkin, 1);
        }

        public unsafe int SetDecorationMode(int mode)
        {
            return Module.dy(this.scSkin, mode);
        }

        public unsafe int ApplySkin()
        {
            return Module.dz(this.scSkin);
        }

        public unsafe int RemoveSkin()
        {
            return Module.ea(this.scSkin);
        }

        public unsafe int UpdateWindow(int hWnd)
        {
            return Module.eb(this.scSkin, hWnd);
        }

        public unsafe int UpdateControl(int nID)
        {
            return Module.ec(this.scSkin, nID);
        }

        public unsafe int AddAdditionalThread()
        {
            return Module.ed(this.scSkin);
        }

        public unsafe int AddAdditionalThreadById(int threadId)
        {
            return Module.ee(this.scSkin, threadId);
        }

        public unsafe int DeleteAdditionalThread()
        {
            return Module.ef(this.scSkin);
        }

        public unsafe int DeleteAdditionalThreadById(int threadId)
        {
            return Module.eg(this.scSkin, threadId);
        }

        public unsafe int DecorateAs(int hWnd, int type)
        {
            return Module.eh(this.scSkin, hWnd, type);
        }

        public unsafe int SetAlphaAnimation(int hWnd, short nWndType, short nNumFrames, short nSleepInterval)
        {
            return Module.ei(this.scSkin, hWnd, nWndType, nNumFrames, nSleepInterval);
        }

        public unsafe int ExcludeWnd(int hWnd, [MarshalAs(UnmanagedType.U1)] bool withchildren)
        {
            // The native call takes an int, so true becomes 1 and false 0; the other bool methods
            // follow the same pattern.
            return Module.ej(this.scSkin, hWnd, withchildren ? 1 : 0);
        }

        public unsafe int ExcludeThreadWindows(int threadId, [MarshalAs(UnmanagedType.U1)] bool withchildren)
        {
            return Module.ek(this.scSkin, threadId, withchildren ? 1 : 0);
        }

        public unsafe int IncludeWnd(int hWnd, [MarshalAs(UnmanagedType.U1)] bool withchildren)
        {
            return Module.el(this.scSkin, hWnd, withchildren ? 1 : 0);
        }

        public unsafe int IncludeThreadWindows(int threadId, [MarshalAs(UnmanagedType.U1)] bool withchildren)
        {
            return Module.em(this.scSkin, threadId, withchildren ? 1 : 0);
        }

        public unsafe int DoDecorate(int hWnd)
        {
            return Module.en(this.scSkin, hWnd);
        }

        public unsafe int DoNotDecorate(int hWnd)
        {
            return Module.eo(this.scSkin, hWnd);
        }

        public unsafe int SetWndTextColor(int hWnd, System.Drawing.Color clr)
        {
            // The alpha channel is dropped: Color.FromArgb(128, 255, 0, 0) forwards only 255, 0,
            // 0.
            return Module.ep(this.scSkin, hWnd, clr.R, clr.G, clr.B);
        }

        public unsafe int DeInitDecoration()
        {
            // The flag becomes 1 before Module.eq runs, so it reads 1 even when that call returns
            // a failure code.
            Module.skinDisposed = 1;
            return Module.eq(this.scSkin);
        }

        public unsafe int InitDecoration([MarshalAs(UnmanagedType.U1)] bool mode)
        {
            // This is the reverse of DeInitDecoration: the flag is back to 0 before Module.er
            // runs, whatever that call returns.
            Module.skinDisposed = 0;
            return Module.er(this.scSkin, mode ? 1 : 0);
        }

        public unsafe int LoadSkinFromResource(int hModule, int hrsrcResInfo)
        {
            return Module.es(this.scSkin, hModule, hrsrcResInfo);
        }

        public unsafe int RemoveAddedSkin(short sID)
        {
            // The short sID is forwarded as given, with no range or existence check here.
            return Module.eu(this.scSkin, sID);
        }

        public unsafe int DeleteAddedSkin(short sID)
        {
            return Module.ev(this.scSkin, sID);
        }

        public unsafe int ApplyAddedSkin(int hWnd, short sID)
        {
            return Module.ew(this.scSkin, hWnd, sID);
        }

        public unsafe int ClearSkin()
        {
            return Module.ex(this.scSkin);
        }

        public unsafe int ClearWnd(int hWnd, [MarshalAs(UnmanagedType.U1)] bool withchildren)
        {
            return Module.ey(this.scSkin, hWnd, withchildren ? 1 : 0);
        }

        /// <summary>
        /// The same hslID value links this call to the later ModifyHSL and EndHSL calls; nothing in
        /// this class tracks or checks it.
        /// </summary>
        public unsafe int BeginHSL(int type, int hslID)
        {
            return Module.ez(this.scSkin, type, hslID);
        }

        public unsafe int ModifyHSL(int hslID, double hue, double saturation, double lightness, double opacity)
        {
            // The hue, saturation, lightness and opacity values are forwarded as given, with no
            // range check in this class.
            return Module.fa(this.scSkin, hslID, hue, saturation, lightness, opacity);
        }

        public unsafe int EndHSL(int hslID)
        {
            return Module.fb(this.scSkin, hslID);
        }

        public unsafe int AboutSkinCrafter()
        {
            return Module.fc(this.scSkin);
        }
    }
}
