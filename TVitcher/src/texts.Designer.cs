using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace TVitcher
{
  [DebuggerNonUserCode]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
  internal class texts
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals(resourceMan, null))
        {
          resourceMan = new ResourceManager("TVitcher.texts", typeof(texts).Assembly);
        }
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get
      {
        return resourceCulture;
      }
      set
      {
        resourceCulture = value;
      }
    }

    internal static string get_next_list
    {
      get
      {
        return ResourceManager.GetString("get_next_list", resourceCulture);
      }
    }

    internal static string help_url
    {
      get
      {
        return ResourceManager.GetString("help_url", resourceCulture);
      }
    }

    internal static string input_user_name
    {
      get
      {
        return ResourceManager.GetString("input_user_name", resourceCulture);
      }
    }

    internal static string message_post
    {
      get
      {
        return ResourceManager.GetString("message_post", resourceCulture);
      }
    }

    internal static string mode_change
    {
      get
      {
        return ResourceManager.GetString("mode_change", resourceCulture);
      }
    }

    internal static string mode_directmessage
    {
      get
      {
        return ResourceManager.GetString("mode_directmessage", resourceCulture);
      }
    }

    internal static string mode_home
    {
      get
      {
        return ResourceManager.GetString("mode_home", resourceCulture);
      }
    }

    internal static string mode_list
    {
      get
      {
        return ResourceManager.GetString("mode_list", resourceCulture);
      }
    }

    internal static string mode_search
    {
      get
      {
        return ResourceManager.GetString("mode_search", resourceCulture);
      }
    }

    internal static string mode_user
    {
      get
      {
        return ResourceManager.GetString("mode_user", resourceCulture);
      }
    }

    internal static string next_tweet
    {
      get
      {
        return ResourceManager.GetString("next_tweet", resourceCulture);
      }
    }

    internal static string no_friends
    {
      get
      {
        return ResourceManager.GetString("no_friends", resourceCulture);
      }
    }

    internal static string no_list
    {
      get
      {
        return ResourceManager.GetString("no_list", resourceCulture);
      }
    }

    internal static string no_tweet
    {
      get
      {
        return ResourceManager.GetString("no_tweet", resourceCulture);
      }
    }

    internal static string not_login
    {
      get
      {
        return ResourceManager.GetString("not_login", resourceCulture);
      }
    }

    internal static string rewind_tweet
    {
      get
      {
        return ResourceManager.GetString("rewind_tweet", resourceCulture);
      }
    }

    internal static string search_query
    {
      get
      {
        return ResourceManager.GetString("search_query", resourceCulture);
      }
    }

    internal static string t2v_url
    {
      get
      {
        return ResourceManager.GetString("t2v_url", resourceCulture);
      }
    }

    internal static string too_long_tweet
    {
      get
      {
        return ResourceManager.GetString("too_long_tweet", resourceCulture);
      }
    }

    internal static string toptweets
    {
      get
      {
        return ResourceManager.GetString("toptweets", resourceCulture);
      }
    }

    internal static string twitter_search
    {
      get
      {
        return ResourceManager.GetString("twitter_search", resourceCulture);
      }
    }

    internal static string update_found
    {
      get
      {
        return ResourceManager.GetString("update_found", resourceCulture);
      }
    }

    internal static string update_not_found
    {
      get
      {
        return ResourceManager.GetString("update_not_found", resourceCulture);
      }
    }

    internal static string update_tweets
    {
      get
      {
        return ResourceManager.GetString("update_tweets", resourceCulture);
      }
    }

    internal static string various_places_caption
    {
      get
      {
        return ResourceManager.GetString("various_places_caption", resourceCulture);
      }
    }

    internal texts()
    {
    }
  }
}
