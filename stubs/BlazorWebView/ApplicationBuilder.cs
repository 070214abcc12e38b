// Stand-in for the BlazorWebView package's ApplicationBuilder, which no registry here serves.
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;

namespace BlazorWebView
{
	public class ApplicationBuilder
	{
		internal List<(Type Type, string Selector)> Components { get; } = new();

		public void AddComponent<T>( string selector ) where T : IComponent
		{
			Components.Add( ( typeof( T ), selector ) );
		}
	}
}
