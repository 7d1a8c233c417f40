/*
 * Drives a linked list of TakePlay objects for one ITakeActor, with the newest accepted take at
 * the head. PlayTake links a take at the front, then initializes and plays it. UpdateEnterAndTick
 * calls Enter and Tick on every unfinished take. UpdateTake updates the unfinished takes, blends
 * the actor's transform from their movement info, then calls Exit and unlinks every take that is
 * finished. StopTake, RemoveTake, StopAll and Release end takes or drop them from the list outside
 * that per-frame flow.
 */
using System.Linq;
using UnityEngine;

namespace Framework.Take
{
    public class ActorTakePlayManager
    {
        private ITakeActor           _take_actor;
        
        /// <summary>
        /// Head of the list, holding the most recently accepted take.
        /// </summary>
        private TakePlay        _root;

        public ActorTakePlayManager(ITakeActor actor)
        {
            _take_actor = actor;
        }

        public bool PlayTake(TakePlay take_play)
        {
            if (take_play == null)
            {
                return false;
            }
            // Initialize and Play run only after the take is linked; a rejected take is left
            // untouched and false is returned.
            if (_InsertTake(take_play))
            {
                take_play.Initialize();
                take_play.Play();
                return true;
            }
            return false;
        }

        public void UpdateEnterAndTick(float delta_time)
        {
            TakePlay c = _root;
            while (c != null)
            {
                // Finished takes are skipped here and are unlinked later by UpdateTake.
                if (c.State == TakePlay.EState.Finished)
                {
                    c = c.Next;
                    continue;
                }
                c.Enter(delta_time);
                c.Tick(true);
                c = c.Next;
            }
        }

        public void UpdateTake(float unscaled_delta_time)
        {
            TakePlay last = null;
            TakePlay current     = _root;
            while (current != null)
            {
                if (current.State == TakePlay.EState.Finished)
                {
                    current = current.Next;
                    continue;
                }
                current.Update(unscaled_delta_time);
                
                current       = current.Next;
            }
            // Blending runs once, after every unfinished take has updated for this frame.
            RefreshInfo();
            current = _root;
            while (current != null)
            {
                // Exit may mark the take Finished. A finished take, also one stopped or
                // interrupted since the last frame, is then unlinked and last stays on the
                // previous kept take.
                if (current.State != TakePlay.EState.Finished)
                {
                    current.Exit();
                }

                if (current.State == TakePlay.EState.Finished)
                {
                    if (last != null)
                    {
                        last.Next = current.Next;
                    }
                    else
                    {
                        _root = current.Next;
                    }
                }
                else
                {
                    last = current;
                }

                current = current.Next;
            }
        }

        public void StopTake(TakePlay take_play)
        {
            if (take_play == null)
            {
                return;
            }
            if (!Exist(take_play))
            {
                return;
            }
            // Stop is called before unlinking; RemoveTake unlinks without calling Stop.
            take_play.Stop();
            _RemoveTake(take_play);
        }

        public void RemoveTake(TakePlay take_play)
        {
            if (take_play == null)
            {
                return;
            }
            if (!Exist(take_play))
            {
                return;
            }
            _RemoveTake(take_play);
        }

        public void StopAll()
        {
            TakePlay c = _root;
            while (c != null)
            {
                // Each take is interrupted, then the whole list is dropped at once.
                c.Interrupt();
                c = c.Next;
            }
            _root = null;
        }

        public bool Exist(TakePlay take_play)
        {
            TakePlay c = _root;
            while (c != null)
            {
                if (c == take_play)
                {
                    return true;
                }
                c = c.Next;
            }
            return false;
        }

        public void Release()
        {
            TakePlay c = _root;
            while (c != null)
            {
                // OnDestroy is called on every linked take before the list is cleared.
                c.OnDestroy();
                c = c.Next;
            }
            _root = null;
        }

        /// <summary>
        /// 刷新演员的进度
        /// </summary>
        void RefreshInfo()
        {
            // Weights are taken front to back from a budget of 1, and takes without valid movement
            // info are skipped; for example, take weights 0.6 and 0.8 are blended as 0.6 and 0.4.
            var take_play = _root;
            var pos    = Vector3.zero;
            Vector4 rot    = Vector4.zero;
            float   total  = 1f;
            while (take_play != null)
            {
                if (take_play.ActorMoveInfo.Valid)
                {
                    var weight = Mathf.Min(total, take_play.ActorMoveInfo.Weight);
                    pos += take_play.ActorMoveInfo.MoveInfo.Position * weight;
                    // Rotations are summed as 4-component vectors, so flipping each one to the
                    // side of the running sum is needed for the result to stay meaningful.
                    rot += _SameHemisphere(rot, take_play.ActorMoveInfo.MoveInfo.Rotation.QuaternionToVector4()) * weight;
                    total -= weight;
                    total = Mathf.Max(0, total);
                }

                take_play = take_play.Next;
            }
            // The actor's current pose takes the leftover weight; a single take weighted 0.6
            // leaves 0.4 for the current position and rotation.
            pos += _take_actor.GameObject.transform.position * total;
            rot += _SameHemisphere(rot, _take_actor.GameObject.transform.rotation.QuaternionToVector4()) * total;
            // Normalizing turns the weighted sum back into a unit quaternion before it is written
            // to the transform.
            rot = rot.normalized;
            _take_actor.GameObject.transform.position = pos;
            _take_actor.GameObject.transform.rotation = rot.Vector4ToQuaternion();
        }

        /// <summary>
        /// q and -q are the same rotation. The one on the side of the sum so far is added, so the
        /// two do not cancel.
        /// </summary>
        static Vector4 _SameHemisphere(Vector4 sum, Vector4 rotation)
        {
            return Vector4.Dot(sum, rotation) < 0 ? -rotation : rotation;
        }
        bool _InsertTake(TakePlay take_play)
        {
            if(take_play == null)
            {
                return false;
            }
            if (Exist(take_play))
            {
                return false;
            }
            // A take is accepted only when its TakePriority is at or below the head's; with a head
            // of 2, a new take of 2 is accepted and one of 3 is rejected.
            if (_root == null || take_play.TakePriority <= _root.TakePriority)
            {
                // Next is set even when the list is empty, so a take played again drops the
                // successor it had before.
                take_play.Next = _root;
                _root = take_play;
                return true;
            }
            return false;
        }

       void _RemoveTake(TakePlay take_play)
        {
            if (take_play == null)
            {
                return;
            }
            // Removing the head only advances _root; the removed take's Next is left as it was.
            if (_root == take_play)
            {
                _root = _root.Next;
                return;
            }
            TakePlay last = null;
            TakePlay current     = _root;
            while (current != null)
            {
                if (current == take_play)
                {
                    if (last != null)
                    {
                        last.Next = current.Next;
                    }
                    return;
                }
                last    = current;
                current = current.Next;
            }
        }
    }
}
