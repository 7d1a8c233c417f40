/*
 * Samples the surface under the player while the player runs. PlayerBeginRunning starts a
 * coroutine that raycasts downward on a fixed real-time interval. When the ray hits a collider
 * carrying GroundMaterial, the coroutine applies that material's Wwise State. PlayerSetRotation
 * supplies the facing used to aim the probe.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace Framework
{
    public class PlayerAudioFunction : MonoBehaviour
    {
        private Quaternion playerRotation;

        public LayerMask layerMask;
        private RaycastHit hit;

        public void PlayerSetRotation(Quaternion playerRotation)
        {
            this.playerRotation = playerRotation;
        }

        public void PlayerBeginRunning()
        {
            // The coroutine is started by name so that StopCoroutine with the same string can stop
            // it. Calling this twice runs two probe loops, and one stop call ends both.
            StartCoroutine("GroundMaterialCheck");
        }

        public void PlayerStopRunning()
        {
            StopCoroutine("GroundMaterialCheck");
        }

        private IEnumerator GroundMaterialCheck()
        {
            while (true)
            {
                // The ray starts 0.3 units ahead along the player's facing and 1 unit up, and
                // reaches 2 units down. It therefore finds ground up to 1 unit below the player's
                // position.
                if (Physics.Raycast(transform.position + playerRotation * Vector3.forward * 0.3f + Vector3.up, Vector3.down,
                    out hit, 2, layerMask))
                {
                    GroundMaterial gm = hit.collider.gameObject.GetComponent<GroundMaterial>();
                    if (gm != null)
                    {
                        gm.groundMaterial.SetValue();
                    }
                }
                // Real-time waiting keeps the probe at about 23.5 checks per second, even when
                // Time.timeScale is 0 or changed.
                yield return new WaitForSecondsRealtime(0.0425f);
            }
        }
    }
}
