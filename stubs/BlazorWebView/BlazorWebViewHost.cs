// Stand-in for the BlazorWebView package's host, which no registry here serves. There is no
// browser: the root components are rendered in memory, so their lifecycle runs, first render
// included, but nothing is shown and no script runs.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.RenderTree;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.JSInterop;
using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace BlazorWebView
{
	public static class BlazorWebViewHost
	{
		public static IDisposable Run<TStartup>( IBlazorWebView webView, string hostHtmlPath )
		{
			var html = File.ReadAllText( Path.Combine( AppContext.BaseDirectory, hostHtmlPath ) );

			dynamic startup = Activator.CreateInstance<TStartup>();
			var services = new ServiceCollection();
			services.AddSingleton<IJSRuntime, NoScriptJSRuntime>();
			startup.ConfigureServices( services );
			var app = new ApplicationBuilder();
			startup.Configure( app );

			var renderer = new HostRenderer( services.BuildServiceProvider() );
			foreach ( var ( type, selector ) in app.Components )
			{
				if ( !Regex.IsMatch( html, $"<{selector}[\\s>/]" ) )
					throw new InvalidOperationException( $"{hostHtmlPath} has no <{selector}> element." );

				renderer.Dispatcher.InvokeAsync( () => renderer.Add( type ) ).GetAwaiter().GetResult();
			}
			return renderer;
		}

		class HostRenderer : Renderer
		{
			public HostRenderer( IServiceProvider services ) : base( services, NullLoggerFactory.Instance )
			{
			}

			public override Dispatcher Dispatcher { get; } = Dispatcher.CreateDefault();

			public Task Add( Type type )
			{
				return RenderRootComponentAsync( AssignRootComponentId( InstantiateComponent( type ) ) );
			}

			protected override void HandleException( Exception exception )
			{
				ExceptionDispatchInfo.Capture( exception ).Throw();
			}

			protected override Task UpdateDisplayAsync( in RenderBatch renderBatch )
			{
				return Task.CompletedTask;
			}
		}

		/// <summary>
		/// Every script call here completes at once with a default result and runs nothing, unlike
		/// a real web view's runtime, which calls into the page's script.
		/// </summary>
		class NoScriptJSRuntime : IJSRuntime
		{
			public ValueTask<TValue> InvokeAsync<TValue>( string identifier, object[] args )
			{
				return ValueTask.FromResult<TValue>( default );
			}

			public ValueTask<TValue> InvokeAsync<TValue>( string identifier, CancellationToken cancellationToken, object[] args )
			{
				return ValueTask.FromResult<TValue>( default );
			}
		}
	}
}
