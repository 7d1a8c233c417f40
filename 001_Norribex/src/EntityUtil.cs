/*
 * Extension helpers for Unity GameObjects: building a hierarchy path string, getting or adding
 * components, controlling playback of particle systems and legacy Animation components across a
 * hierarchy, hiding or destroying entities, setting layers recursively, and placing one object
 * relative to another. Attach first reparents, then asks GetAttachValue for the world position,
 * rotation and local scale, and writes back only what the returned TransformDirtyFlag marks.
 * Pause, Resume and Disappear also pass control to a ParticleDisappear component when the entity
 * has one.
 */
using System.Linq;
using JetBrains.Annotations;
using UnityEngine;

namespace Norribex
{
    public static class EntityUtil
    {
        public static string GetAllPath(GameObject entity)
        {
            // Unity's bool conversion is false for both null and destroyed objects, so either case
            // returns the fixed text.
            if ( !entity )
                return "null entity";
            var   buffer    = new System.Text.StringBuilder();
            buffer.Insert(0, entity.name);
            // Each ancestor name and a slash are inserted at the front, walking up to the root, so
            // C under B under A yields "A/B/C".
            for ( var p = entity.transform.parent; p; p = p.parent ) { buffer.Insert(0, '/'); buffer.Insert(0, p.name); }
            return buffer.ToString();
        }

        [NotNull]
        public static T MakeComponent<T>([NotNull] this GameObject entity) where T : Component
        {
            UnityEngine.Assertions.Assert.IsNotNull(entity);
            var existing_component = entity.GetComponent<T>();
            // Returns the existing component of type T when there is one, so repeated calls never
            // stack duplicates.
            return existing_component ? existing_component : entity.AddComponent<T>();
        }

        public static void SetPlaybackSpeed([NotNull] this GameObject entity, float playback_speed)
        {
            foreach ( var particles in entity.GetComponentsInChildren<ParticleSystem>() )
            {
                // The module is copied into a local because C# rejects setting a member on a
                // struct returned by a property; its setters still write through to the particle
                // system.
                var                       main      = particles.main;
                                          main.simulationSpeed    = playback_speed;
            }

            // Only animations whose default clip has a state of the same name are changed; others
            // are skipped rather than indexed with a missing state.
            foreach ( var anim in entity.GetComponentsInChildren<Animation>().Where(i => i.clip && i[i.clip.name] != null) )
                anim[anim.clip.name].speed = playback_speed;
        }

        public static void Pause([NotNull] this GameObject entity)
        {
            var disappear = entity.GetComponent<ParticleDisappear>();
            if ( disappear ) disappear.Pause();
            foreach ( var particles in entity.GetComponentsInChildren<ParticleSystem>() ) particles.Pause(true);
            // Disabling legacy animations freezes them in place, so Resume continues from where
            // they were paused.
            foreach ( var anim in entity.GetComponentsInChildren<Animation>() ) anim.enabled = false;
        }

        public static void Resume([NotNull] this GameObject entity)
        {
            var disappear = entity.GetComponent<ParticleDisappear>();
            if ( disappear ) disappear.Play();
            foreach ( var particles in entity.GetComponentsInChildren<ParticleSystem>() ) particles.Play(true);
            // The enable must come before Play, since Pause leaves every Animation component
            // disabled.
            foreach ( var anim in entity.GetComponentsInChildren<Animation>() ) { anim.enabled = true; anim.Play(); }
        }

        public static void Disappear([NotNull] this GameObject entity, bool immediately, bool can_destroy)
        {
            if ( !immediately )
            {
                // When a fade is requested and ParticleDisappear.Start reports that it took over,
                // that component handles the rest and nothing else happens here.
                if ( ParticleDisappear.Start(entity, can_destroy) )
                    return;
            }

            if ( can_destroy )
            {
                Object.Destroy(entity);
            }
            else
            {
                entity.SetActive(false);

                // After deactivation the ParticleDisappear component is removed, so a hidden
                // entity keeps none of it.
                var disappear = entity.GetComponent(typeof(ParticleDisappear));
                if ( disappear )
                {
                    Object.Destroy(disappear);
                }
            }
        }

        public static void SetLayerRecursivley([NotNull] this GameObject obj, int layer_value)
        {
            obj.layer = layer_value;
            // Enumerating a Transform visits its direct children, inactive ones included, so the
            // recursion covers the whole subtree depth-first.
            foreach ( Transform child in obj.transform ) SetLayerRecursivley(child.gameObject, layer_value);
        }

        public static TransformDirtyFlag GetAttachValue(GameObject parent_entity,  GameObject base_entity, EntityAttachFlag flags, ref Vector3 position, ref Quaternion rotation, ref Vector3 scale)
        {
            // Null or destroyed GameObjects become null transforms, which the Transform overload
            // treats as "no parent" or "no base".
            var parent_transform = parent_entity ? parent_entity.transform : null;
            var base_transform   = base_entity   ? base_entity.transform   : null;
            return GetAttachValue(parent_transform, base_transform, flags, ref position, ref rotation, ref scale);
        }

        public static TransformDirtyFlag GetAttachValue(Transform parent_transform, Transform base_transform, EntityAttachFlag flags, ref Vector3 position, ref Quaternion rotation, ref Vector3 scale)
        {
            // Position is always marked dirty; rotation and scale are added only when their flags
            // ask for them.
            var dirty_flags = TransformDirtyFlag.Position;
            // With no base the position is used as given. Otherwise, with LocalPosition the offset
            // is turned by the base rotation: a base at (10,0,0) turned 90° about Y with offset
            // (1,0,0) gives (10,0,-1), and without the flag it gives (11,0,0).
            position = !base_transform ? position : (flags.AnyFlags(EntityAttachFlag.LocalPosition) ? (base_transform.position + (base_transform.rotation * position)) : (base_transform.position + position));

            if ( flags.AnyFlags(EntityAttachFlag.UseRotation) )
            {
                dirty_flags = dirty_flags.SetFlags(TransformDirtyFlag.Rotation);
                // The rotation is composed with the base rotation only when there is a base and
                // OffsetRotation is set; otherwise the given rotation is used as a world rotation.
                rotation    = (!base_transform || !flags.AnyFlags(EntityAttachFlag.OffsetRotation)) ? rotation : (base_transform.rotation * rotation);
            }
            if ( flags.AnyFlags(EntityAttachFlag.UseScale) )
            {
                dirty_flags = dirty_flags.SetFlags(TransformDirtyFlag.LocalScale);
                if ( base_transform && flags.AnyFlags(EntityAttachFlag.InheritScale) )
                    scale.Scale(base_transform.lossyScale);
                if ( parent_transform )
                {
                    var parent_scale = parent_transform.lossyScale;
                    // Dividing by the parent's world scale turns the wanted world scale into a
                    // local scale: (2,2,2) under a parent scaled (4,1,2) becomes (0.5,2,1). A zero
                    // parent component gives an infinite or NaN result under float division.
                    scale.Set(scale.x / parent_scale.x, scale.y / parent_scale.y, scale.z / parent_scale.z);
                }
            }
            return dirty_flags;
        }

        public static void Attach([NotNull] this GameObject this_entity, GameObject parent_entity, EntityAttachFlag flags, Vector3 position, Quaternion rotation, Vector3 scale)
        {
            var this_transform  = this_entity.transform;
            var base_transform  = parent_entity ? parent_entity.transform : null;
            // Detach takes priority over Attach, and with neither flag the entity is unparented as
            // well, so it stays under parent_entity only when Attach is set alone.
            var new_parent      = flags.AnyFlags(EntityAttachFlag.Detach) ? null : flags.AnyFlags(EntityAttachFlag.Attach) ? base_transform : null;
            this_transform.parent = new_parent;

            // Reparenting happens first so that the parent's world scale is the one used to
            // convert the scale. The base stays parent_entity even when the entity was not
            // attached to it.
            var dirty_flags = GetAttachValue(this_transform.parent, base_transform, flags, ref position, ref rotation, ref scale);

            if ( dirty_flags.AnyFlags(TransformDirtyFlag.Position) )    this_transform.position   = position;
            if ( dirty_flags.AnyFlags(TransformDirtyFlag.Rotation) )    this_transform.rotation   = rotation;
            // Position and rotation are written in world space, while scale is written as local
            // scale because GetAttachValue has already divided out the parent's scale.
            if ( dirty_flags.AnyFlags(TransformDirtyFlag.LocalScale) )  this_transform.localScale = scale;
        }
    }
}
