/*
 * Checks that a saved window position reads back field for field, and that Load gives zero width
 * when no file exists.
 */
using ConsoleShared;
using System;
using System.IO;
using Xunit;

namespace Console.Tests
{
	public class WindowPositionTests
	{
		[Fact]
		public void SaveThenLoadGivesTheWindowBackAndNoFileGivesZeroSize()
		{
			// Deleting first keeps leftovers of earlier runs out.
			File.Delete( Path.Combine( AppContext.BaseDirectory, "windowposition.json" ) );
			Assert.Equal( 0, WindowPosition.Load().Width );

			new WindowPosition( 10, 20, 640, 480, true ).Save();
			var loaded = WindowPosition.Load();

			Assert.Equal( ( 10d, 20d, 640d, 480d, true ), ( loaded.Left, loaded.Top, loaded.Width, loaded.Height, loaded.Maximized ) );
		}
	}
}
