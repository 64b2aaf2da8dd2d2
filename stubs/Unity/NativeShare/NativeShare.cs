// Stand-in for the NativeShare plugin: records the file, subject and text and logs them; no share sheet here.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
    /// <summary>What was last shared.</summary>
    public static NativeShare last;
    public readonly List<string> files = new List<string>();
    public string subject, text;

    public NativeShare AddFile(string filePath) { files.Add(filePath); return this; }
    public NativeShare SetSubject(string subject) { this.subject = subject; return this; }
    public NativeShare SetText(string text) { this.text = text; return this; }
    public void Share()
    {
        last = this;
        Debug.Log("Share " + string.Join(", ", files) + " | " + subject + " | " + text);
    }
}
