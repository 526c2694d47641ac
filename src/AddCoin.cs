/*
 * Adds 10000 to the "cash" int in PlayerPrefs, then calls QuanPing on the current Android activity
 * through UnityPlayer.
 */
using UnityEngine;

public class AddCoin : MonoBehaviour
{
    public void AddCoinMethod()
    {
        Debug.Log("QuanPing");

        // A missing "cash" key reads as 0, so the first call stores 10000.
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 10000);
        using (AndroidJavaClass javaClz = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = javaClz.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("QuanPing");
            }
        }
    }
}
