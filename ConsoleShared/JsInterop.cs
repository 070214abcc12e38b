/*
 * Wraps the page's script call behind one injected service, so components can ask the browser to
 * move keyboard focus to an element.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Threading.Tasks;

namespace ConsoleShared
{
	public class JsInterop
	{
		private readonly IJSRuntime jsRuntime;

		public JsInterop( IJSRuntime jsRuntime )
		{
			this.jsRuntime = jsRuntime;
		}

		// Defined in wwwroot/console.js, which the host page loads.
		public ValueTask Focus( ElementReference element )
		{
			return jsRuntime.InvokeVoidAsync( "consoleShared.focus", element );
		}
	}
}
