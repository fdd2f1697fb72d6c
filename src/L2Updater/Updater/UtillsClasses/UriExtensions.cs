/*
 * Builds URLs by joining segments with single slashes, and cuts off the last path segment.
 */
using System;
using System.Linq;

namespace L2Updater.Updater.UtillsClasses
{
    public static class UriExtensions
    {
        public static Uri Append(this Uri uri, params string[] segments)
        {
            return new Uri(uri.Append_ToAbsoluteUriString(segments));
        }

        public static string Append_ToAbsoluteUriString(this Uri uri, string[] segments)
        {
            return AppendToURL(uri.AbsoluteUri, segments);
        }

        public static string AppendToURL(this string baseURL, params string[] segments)
        {
            return String.Join("/",
               new[] { baseURL.TrimEnd('/') }
                 .Concat(from s in segments select s.Trim('/')).ToArray());
        }

        /// <summary>
        /// "a/b/c" gives "a/b". A string with no slash makes the index -1, and Substring then
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static string RemoveLastSegment(this string url)
        {
            int i = url.LastIndexOf("/");
            return url.Substring(0, i);
        }


    }
}
