// Stand-in for the BlazorWebView package's web view contract, which no registry here serves.
namespace BlazorWebView
{
	public interface IBlazorWebView
	{
	}
}
