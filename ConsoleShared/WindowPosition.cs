using System;
using System.IO;
using System.Text.Json;

namespace ConsoleShared
{
	public class WindowPosition
	{
		// Beside the program, so each install remembers its own window.
		static string FilePath => Path.Combine( AppContext.BaseDirectory, "windowposition.json" );

		public WindowPosition( double left, double top, double width, double height, bool maximized )
		{
			Left = left;
			Top = top;
			Width = width;
			Height = height;
			Maximized = maximized;
		}

		public double Left { get; }
		public double Top { get; }
		public double Width { get; }
		public double Height { get; }
		public bool Maximized { get; }

		public static WindowPosition Load()
		{
			// No saved file gives a zero size, which the window takes as nothing saved.
			if ( !File.Exists( FilePath ) )
				return new WindowPosition( 0, 0, 0, 0, false );

			return JsonSerializer.Deserialize<WindowPosition>( File.ReadAllText( FilePath ) );
		}

		public void Save()
		{
			File.WriteAllText( FilePath, JsonSerializer.Serialize( this ) );
		}
	}
}
