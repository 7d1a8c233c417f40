/*
 * Scales Unity's global time by each registered TimeController's current scale, and Start admits
 * at most one controller at a time. Update advances controllers by delta_time, writes the product
 * of their scales to Time.timeScale, then drops finished ones. Pause holds the scale at zero until
 * Resume.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    public static class TimeControllerManager
    {
        private static List<TimeController> _chronos = new List<TimeController>();

        private static bool _pause = false;

        public static TimeController Start(float scale, float duration, float blend_in, float blend_out)
        {
            // A request made while a controller is still active gets null instead of being
            // stacked.
            if (_chronos.Count > 0)
                return (null);

            TimeController controller = null;
            if (scale <= 0.0f)
            {
                Develop.LogError("cant set scale to negative value or zero");
                return null;
            }

            controller = new TimeController(scale, duration, blend_in, blend_out);
            _chronos.Add(controller);

            return (controller);
        }

        public static void Update(float delta_time, float scale = 1.0f)
        {
            if (_pause == true)
            {
                Time.timeScale = (0.0f);
                return;
            }

            bool bNeedCleanup = false;
            foreach (TimeController chron in _chronos)
            {
                chron.Update(delta_time);
                // With the default scale of 1.0 and one controller at 0.5, Time.timeScale becomes
                // 0.5.
                scale *= chron.CurrentScale;
                if (chron.Finish == true)
                    bNeedCleanup = true;
            }

            Time.timeScale = (scale);

            // Removal waits until after the loop because changing the list during foreach throws.
            if (bNeedCleanup == true)
                _chronos.RemoveAll((item) => item.Finish == true);
        }

        public static void Pause()
        {
            _pause = true;
        }

        public static void Resume()
        {
            _pause = false;
        }

        public static void Stop(TimeController controller)
        {
            if (controller == null)
                return;

            _chronos.Remove(controller);
            // A zero delta reapplies the remaining scales without advancing any controller.
            Update(0.0f, 1.0f);
        }

        public static void StopAll()
        {
            _pause = false;
            _chronos.Clear();
            Update(0.0f, 1.0f);
        }
    }
}
