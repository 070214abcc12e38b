/*
 * Provides the web host's services (a scoped HttpClient and a transient JsInterop) and mounts the
 * shared App component at "app".
 */
using BlazorWebView;
using ConsoleShared;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Console
{
	public class Startup
	{
		public void ConfigureServices( IServiceCollection services )
		{
			services.AddScoped<System.Net.Http.HttpClient>();
			services.AddTransient<JsInterop>();
		}

		public void Configure( ApplicationBuilder app )
		{
			app.AddComponent<ConsoleShared.App>( "app" );
		}
	}
}
