/*
 * Renders the console app under bUnit with the program's own services and a scripted focus call,
 * checking that the first render is reported once with focus requested, and that Enter turns typed
 * commands into lines.
 */
using Bunit;
using ConsoleShared;
using ConsoleShared.Shared;
using Microsoft.AspNetCore.Components.Web;
using System.Linq;
using Xunit;

namespace Console.Tests
{
	// One class, so the tests that share MainLayout.OnFirstRender never run side by side.
	public class ConsolePageTests : BunitContext
	{
		public ConsolePageTests()
		{
			new Startup().ConfigureServices( Services );
			// bUnit's strict JS mode fails any script call that is not set up, so the focus call
			// must be listed here.
			JSInterop.SetupVoid( "consoleShared.focus", _ => true );
		}

		[Fact]
		public void PageReportsFirstRenderOnceAndFocusesTheInput()
		{
			var calls = 0;
			MainLayout.OnFirstRender = () => calls++;

			var page = Render<App>();
			// A second render must not fire the callback again.
			page.Render();

			Assert.Equal( 1, calls );
			JSInterop.VerifyInvoke( "consoleShared.focus" );
		}

		[Fact]
		public void EnterAddsEachCommandAsALineAndSkipsAnEmptyInput()
		{
			MainLayout.OnFirstRender = null;
			var page = Render<App>();
			var input = page.Find( "input" );

			foreach ( var command in new[] { "help", "quit" } )
			{
				input.Input( command );
				input.KeyDown( new KeyboardEventArgs { Key = "Enter" } );
				Assert.Equal( "", input.GetAttribute( "value" ) );
			}
			// An Enter with nothing typed must add no line.
			input.KeyDown( new KeyboardEventArgs { Key = "Enter" } );

			Assert.Equal( new[] { "help", "quit" }, page.FindAll( ".console > div" ).Select( line => line.TextContent ) );
		}
	}
}
