/*
 * Hosts a Blazor web view inside a WPF window that draws its own title bar and buttons. The window
 * restores its saved bounds, and the web host starts once, on the first ContentRendered event.
 * After the page first renders, keyboard focus is pushed into the web view's child window. On
 * closing, the window saves its bounds and disposes the host.
 */
using BlazorWebView;
using ConsoleShared;
using ConsoleShared.Shared;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;

namespace Console
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Native calls used to raise another process's window and to move focus into the web
        /// view's inner child window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);
        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        /// <summary>
        /// GetWindow command that returns the first child window; InnerFocus treats that child as
        /// the web view's input window.
        /// </summary>
        public const uint GW_CHILD = 0x0005;
        private bool initialized = false;

        public MainWindow()
        {
            InitializeComponent();
            // Applies only the saved bounds here; the maximized state is applied later, in
            // Window_ContentRendered.
            LoadWindowPosition( false );
        }

        private IDisposable webHost;

        private void Window_ContentRendered( object sender, EventArgs e )
        {
            // ContentRendered can fire more than once, so this flag makes the host start only
            // once.
            if ( !initialized )
            {
                LoadWindowPosition( true );

                initialized = true;
                // The callback is assigned before the host starts, so it is already in place when
                // the page first renders.
                MainLayout.OnFirstRender = OnPageRendered;
                webHost = BlazorWebViewHost.Run<Startup>( BlazorWebView, "console/app.html" );
            }
        }

        void LoadWindowPosition( bool applyMaximize )
        {
            var pos = WindowPosition.Load();
            // A saved width or height below 10 counts as no usable record, so the window keeps the
            // sizes set in its XAML.
            if ( pos.Width < 10 || pos.Height < 10 ) return;

            Left = pos.Left;
            Top = pos.Top;
            Width = pos.Width;
            Height = pos.Height;

            if ( applyMaximize && pos.Maximized )
            {
                WindowState = WindowState.Maximized;
                // Uses the same 8 (maximized) and 1 (normal) border thickness as AdjustWindowSize.
                BorderThickness = new Thickness( 8 );
            }
        }

        private void Window_Closing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            new WindowPosition( Left, Top, Width, Height, WindowState == WindowState.Maximized ).Save();

            // Clearing the field after disposing keeps a second Closing event from disposing the
            // host again.
            if ( webHost != null )
            {
                webHost.Dispose();
                webHost = null;
            }
        }

        void OnPageRendered()
        {
            // Sizes are set through the dispatcher so they run on the UI thread; NaN means auto
            // size, which frees the view from any fixed size.
            Dispatcher.Invoke( () =>
            {
                BlazorWebView.Height = double.NaN;
                BlazorWebView.Width = double.NaN;
            } );
            FocusInput();
        }

        protected override void OnActivated( EventArgs e )
        {
            base.OnActivated( e );
            FocusInput();
        }

        void FocusInput()
        {
            // Queued rather than run now, so focus is set after the current activation or render
            // work has finished.
            Dispatcher.InvokeAsync( () => InnerFocus() );
        }

        private void Close_Click( object sender, RoutedEventArgs e )
        {
            Application.Current.Shutdown();
        }

        private void Restore_Click( object sender, RoutedEventArgs e )
        {
            AdjustWindowSize();
        }

        private void Minimize_Click( object sender, RoutedEventArgs e )
        {
            WindowState = WindowState.Minimized;
        }

        private void Title_Click( object sender, System.Windows.Input.MouseButtonEventArgs e )
        {
            if ( e.ChangedButton != System.Windows.Input.MouseButton.Left )
                return;

            if ( e.ClickCount == 2 )
            {
                AdjustWindowSize();
                return;
            }

            System.Windows.Application.Current.MainWindow.DragMove();
        }

        private void AdjustWindowSize()
        {
            if ( WindowState == WindowState.Maximized )
            {
                WindowState = WindowState.Normal;
                BorderThickness = new Thickness( 1 );
            }
            else
            {
                WindowState = WindowState.Maximized;
                BorderThickness = new Thickness( 8 );
            }
        }

        private void Window_KeyDown( object sender, System.Windows.Input.KeyEventArgs e )
        {
            if ( e.Key == System.Windows.Input.Key.Oem8 || e.Key == System.Windows.Input.Key.F1 )
            {
                e.Handled = true;

                // Only the first matching process is raised, because of the break; if none is
                // found, nothing happens.
                Process[] gameProcesses = Process.GetProcessesByName( "sbox" );

                foreach ( Process instance in gameProcesses )
                {
                    SetForegroundWindow( instance.MainWindowHandle );
                    break;
                }
            }
        }

        public void InnerFocus()
        {
            IntPtr inputWindow = GetWindow( BlazorWebView.Handle, GW_CHILD );
            SetFocus( inputWindow );
        }
    }
}
