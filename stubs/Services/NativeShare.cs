// Stand-in for the share-sheet plug-in: the text to share is printed; there is no share sheet.
using System;
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    public void ShareScreenshotWithText(string text)
    {
        Console.WriteLine("Shared: " + text);
    }
}
