/*
 * Stores one piece of text in several languages as language-and-content pairs and returns the
 * content for a requested language, falling back to the "en" entry.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TG_TextContent
{
    public List<ContentText> m_ContentTextList = new List<ContentText>();

    [System.Serializable]
    public class ContentText
    {
        public ContentText(string language, string content)
        {
            m_Language = language;
            m_Content = content;
        }

        public string m_Language;
        public string m_Content;
    }

    public void AddContent(string language, string content)
    {
        ContentText newContent = new ContentText(language, content);
        m_ContentTextList.Add(newContent);
    }

    public void AddContent(ContentText contentText)
    {
        m_ContentTextList.Add(contentText);
    }

    /// <summary>
    /// Replaces the whole list with the caller's list instead of appending to it.
    /// </summary>
    public void AddContentBulk(List<ContentText> contentTextList)
    {
        m_ContentTextList = contentTextList;
    }

    public string GetContent(string language)
    {
        string OutputString = "";
        // No break: when several entries share a language, the last one wins.
        foreach (ContentText contentText in m_ContentTextList)
        {
            if (contentText.m_Language == language)
            {
                OutputString = contentText.m_Content;
            }
        }

        //backup just in case the language don't have any contents
        if (OutputString == "")
        {
            // Also taken when the requested language exists but its content is empty; with no
            // usable "en" entry either, the result is "".
            foreach (ContentText contentText in m_ContentTextList)
            {
                if (contentText.m_Language == "en")
                {
                    OutputString = contentText.m_Content;
                }
            }
        }

        return OutputString;
    }
}
