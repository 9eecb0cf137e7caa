/*
 * Draws a one-line debug readout near the bottom of the screen. It shows the user, version, server
 * date and time, allocated and reserved memory in KB, average and current FPS, frame count and
 * time scale. Update rebuilds the text every frame into a reused StringBuilder, but the memory
 * figures and server clock refresh only on fast frames or every 31st slow frame. OnGUI just draws
 * the last text.
 */
using UnityEngine;
using System.Text;
using System;
using Util;

public class FpsInfo : MonoBehaviour
{
    StringBuilder sb = new StringBuilder();

    public static string user = string.Empty;

    #region Field

    private float m_realtimeSinceStartup;

    private float m_avgFPS;
    private float m_curFPS;

    private uint m_sumFrames = 0;

    private uint m_usedMemory;
    private uint m_totalMemory;

    private uint m_usedMemoryKB;
    private uint m_totalMemoryKB;

    private string m_labelText;

    private string m_date;
    private string m_time;

    private Rect m_rect;
    private float m_screenHeight; 

    #endregion

    #region Instance Method

    #region MonoBehaviour

    private void Awake()
    {
        m_rect = new Rect(0, -4.3f, Screen.width, Screen.height);
    }

    private void Update()
    {
        var currentTime = Time.realtimeSinceStartup;

        // On the first frame the previous time is 0, so deltaTime is the whole time since startup
        // and the first current FPS reads very low.
        float deltaTime = currentTime - m_realtimeSinceStartup;
        m_realtimeSinceStartup = currentTime;

        // Averaged over the whole run: 600 frames after 20 seconds gives 30.
        m_avgFPS = Time.frameCount / currentTime;
        m_curFPS = 1f / deltaTime;

        // Short-circuit: above 28 FPS the counter is not incremented and the stats refresh every
        // frame; below that the counter climbs and refreshes them on the 31st frame, about 1.5 s
        // at 20 FPS.
        if (m_curFPS > 28f || ++m_sumFrames > 30)
        {
            m_usedMemory = GetUsedMemory();
            m_totalMemory = GetTotalMemory();

            // Shifting right by 10 divides by 1024, so 5,242,880 bytes shows as 5,120 KB.
            m_usedMemoryKB = (m_usedMemory >> 10);
            m_totalMemoryKB = (m_totalMemory >> 10);

            m_sumFrames = 0;

            var serverNow = Util.TimeUtil.GetServerNowDateTime();
            m_date = serverNow.ToLongDateString();
            m_time = serverNow.ToLongTimeString();
        }

        sb.AppendFormat("{8}@{9}\n[ {5}, {6} ] Memory Usage : {0:N0} KB / {1:N0} KB, Avg FPS : {2:N0}, Cur FPS : {3:N0} [{4}], TS : {7:F1}",
            m_usedMemoryKB, m_totalMemoryKB, m_avgFPS, m_curFPS, Time.frameCount, m_time, m_date, Time.timeScale, user ?? string.Empty, GameManager.version);
        m_labelText = sb.ToString();

        // Clearing the builder lets the next frame reuse it instead of appending to old text.
        sb.Length = 0;
    }

    private void OnGUI()
    {
        float height = Screen.height;

        // m_screenHeight starts at 0, so the first OnGUI moves the area to 30 pixels above the
        // bottom edge, replacing Awake's y of -4.3; the width keeps Awake's Screen.width.
        if (m_screenHeight != height)
        {
            m_screenHeight = height;
            m_rect.height = height;
            m_rect.y = height - 30f;
        }

        GUILayout.BeginArea(m_rect);
        GUILayout.Label(m_labelText);
        GUILayout.EndArea();
    }

    #endregion

    private uint GetUsedMemory()
    {
        return UnityEngine.Profiler.GetTotalAllocatedMemory();
    }

    private uint GetTotalMemory()
    {
        return UnityEngine.Profiler.GetTotalReservedMemory();
    }

    #endregion
}
