// Stand-in for the suite's Acer.Empowering.WIN32 (user32 calls), which can't be had here:
// does the same work on the X display through libX11.
namespace Acer.Empowering
{
	using System;
	using System.Runtime.InteropServices;

	public class WIN32
	{
		static IntPtr d = XOpenDisplay(null);

		public static int FindWindow(string className, string caption)
		{
			return (int)Find(XDefaultRootWindow(d), caption);
		}

		public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
		{
			if (hWnd == IntPtr.Zero)
				return false;
			XMapRaised(d, hWnd);
			return XFlush(d) != 0;
		}

		public static bool SetForegroundWindow(IntPtr hWnd)
		{
			return Send(hWnd, XDefaultRootWindow(d), "_NET_ACTIVE_WINDOW", 0x180000, 1);
		}

		public static bool PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam)
		{
			return Send(hWnd, hWnd, "_SWF_PostMessageAtom", 0, (long)hWnd, Msg, wParam, lParam);
		}

		// Searches down the tree, since a window manager puts each top-level window into a frame.
		static IntPtr Find(IntPtr w, string caption)
		{
			IntPtr name, root, parent, children;
			int n;
			XFetchName(d, w, out name);
			string title = Marshal.PtrToStringAnsi(name);
			XFree(name);
			if (title == caption)
				return w;
			IntPtr found = IntPtr.Zero;
			if (XQueryTree(d, w, out root, out parent, out children, out n) == 0)
				return found;
			for (int i = 0; i < n && found == IntPtr.Zero; i++)
				found = Find(Marshal.ReadIntPtr(children, i * IntPtr.Size), caption);
			XFree(children);
			return found;
		}

		// A ClientMessage (type 33, format 32) about hWnd, with data.l from index 7 of the 24 longs of an XEvent.
		static bool Send(IntPtr hWnd, IntPtr to, string atom, long mask, params long[] data)
		{
			if (hWnd == IntPtr.Zero)
				return false;
			long[] e = new long[24];
			e[0] = 33;
			e[4] = (long)hWnd;
			e[5] = XInternAtom(d, atom, false);
			e[6] = 32;
			data.CopyTo(e, 7);
			XSendEvent(d, to, false, (IntPtr)mask, e);
			return XFlush(d) != 0;
		}

		[DllImport("libX11")]
		static extern IntPtr XOpenDisplay(string name);
		[DllImport("libX11")]
		static extern IntPtr XDefaultRootWindow(IntPtr d);
		[DllImport("libX11")]
		static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr name);
		[DllImport("libX11")]
		static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int n);
		[DllImport("libX11")]
		static extern int XFree(IntPtr data);
		[DllImport("libX11")]
		static extern int XMapRaised(IntPtr d, IntPtr w);
		[DllImport("libX11")]
		static extern long XInternAtom(IntPtr d, string name, bool onlyIfExists);
		[DllImport("libX11")]
		static extern int XSendEvent(IntPtr d, IntPtr w, bool propagate, IntPtr mask, long[] e);
		[DllImport("libX11")]
		static extern int XFlush(IntPtr d);
	}
}
