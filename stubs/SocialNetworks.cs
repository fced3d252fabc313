// Stand-in for the phone's share plugin: no share sheet; it prints what would be shared.
using System;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) => Console.WriteLine("share: " + title + " " + url);
}
