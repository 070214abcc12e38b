// Stand-in for the BlazorWebView.Wpf package's web view control, which no registry here serves:
// a plain control with no browser inside, so the handle is the hosting window's own.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace BlazorWebView.Wpf
{
	public class BlazorNewEdgeWebView : Control, IBlazorWebView
	{
		public IntPtr Handle => ( PresentationSource.FromVisual( this ) as HwndSource )?.Handle ?? IntPtr.Zero;
	}
}
