// Stand-in for the Android toast plugin: prints the toast's text.
namespace ToastPlugin
{
    public static class ToastHelper
    {
        public static void ShowToast(string text, bool isLong)
        {
            System.Console.WriteLine("toast: " + text);
        }
    }
}
