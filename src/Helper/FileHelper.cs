using System;
using System.IO;

namespace QuaviNia.XTime.Helper;

public static class FileHelper
{
    /// <summary>
    /// The extension of the url's path, e.g. ".pdf"; the host, query and fragment are not part of it.
    /// </summary>
    public static string GetExtension(string url)
    {
        var path = url.Split('?', '#')[0];
        if (Uri.TryCreate(path, UriKind.Absolute, out var uri) && !uri.IsFile)
        {
            path = uri.AbsolutePath;
        }
        return Path.GetExtension(path);
    }
}
