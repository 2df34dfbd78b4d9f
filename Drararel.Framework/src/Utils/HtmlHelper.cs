using System;


namespace Drararel.Framework.Utils
{
    public class HtmlHelper
    {

        public string Parse(string text)
        {
            // Replacements run in order: "&amp;nbsp;" goes before "&amp;", which becomes a space,
            // not "&". Null text throws.
            return String.Copy(text)
                .Replace("&lt;lt/&gt;", "<")
                .Replace("&lt;gt/&gt;", ">")
                .Replace("&lt;", "<")
                .Replace("&gt;", ">")
                .Replace("<lt/>", "<")
                .Replace("<gt/>", ">")
                .Replace("&amp;nbsp;", " ")
                .Replace("&amp;", " ")
                .Replace("&nbsp;", " ")
                .Replace("nbsp;", " ");
        }

    }
}
