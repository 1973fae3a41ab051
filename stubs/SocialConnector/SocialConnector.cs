// Stand-in for the SocialConnector plugin: prints what would be shared instead of opening the share sheet.
using UnityEngine;

namespace SocialConnector
{
    public static class SocialConnector
    {
        public static void Share(string text, string url, string textureUrl)
        {
            Engine.Output("[share] " + text + " " + url + " " + textureUrl);
        }
    }
}
