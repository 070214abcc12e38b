using Microsoft.Extensions.DependencyInjection;
using System;
using System.Windows;

namespace Console
{
    public partial class App : Application
    {
    }
}
