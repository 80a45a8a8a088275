// Stand-ins for the bought assets and services the scripts call: the mini-map, tweening,
// cutscene and follow-camera assets keep the values they are given; ads and the rating popup
// are not rebuilt and only print that they were asked.
using System;
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public Transform m_Target;
    public bool largeSize;

    public void ChangeMapSize(bool large)
    {
        largeSize = large;
    }
}

public class bl_MiniMapItem : MonoBehaviour
{
}

public class AdsManager : MonoBehaviour
{
    public int requests;

    public void INT()
    {
        requests++;
        Console.WriteLine("ad asked for");
    }
}

public static class AppraterScript
{
    public static void ShowRaterPopup()
    {
        Console.WriteLine("rating popup asked for");
    }
}

public static class Singleton<T> where T : MonoBehaviour, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null || instance.gameObject.destroyed)
            {
                GameObject go = new GameObject(typeof(T).Name);
                go.persistent = true;
                instance = go.AddComponent<T>();
            }
            return instance;
        }
    }
}

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public bool backwards;
        public bool playing;

        public void DOPlayForward()
        {
            backwards = false;
        }

        public void DOPlayBackwards()
        {
            backwards = true;
        }

        public void DOPlay()
        {
            playing = true;
        }
    }
}

namespace CinemaDirector
{
    public class Cutscene : MonoBehaviour
    {
        public bool playing;

        public void Play()
        {
            playing = true;
        }
    }
}

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        public float distance;
        public float height;
    }
}
