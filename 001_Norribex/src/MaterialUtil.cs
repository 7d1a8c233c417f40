/*
 * Reads shader properties from materials through reflection. A static constructor finds another
 * loaded type named MaterialUtil and indexes its static methods by name, and Call invokes them.
 * GetPropertyCount, GetPropertyType and GetPropertyName go through Call with the material's
 * shader, and GetPropertyValue and GetTextures build on them, reading each value through the
 * matching Material getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Norribex
{
    public static class MaterialUtil
    {
        /// <summary>
        /// The member order matters: integers returned by the reflected GetPropertyType are cast
        /// straight to this enum.
        /// </summary>
        public enum ShaderPropertyType
        {
            Color,
            Vector,
            Float,
            Range,
            TexEnv
        }

        public static readonly Dictionary<string, MethodInfo> Methods;

        static MaterialUtil()
        {
            Methods = new Dictionary<string, MethodInfo>();
            // Scans every loaded assembly for a type named "MaterialUtil" other than this class;
            // the first match wins, and types that cannot load are skipped.
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => LoadableTypes(a).Any(t => t.Name == "MaterialUtil" && t != typeof(MaterialUtil)));
            if ( assembly != null )
            {
                var type = LoadableTypes(assembly).FirstOrDefault(t => t.Name == "MaterialUtil" && t != typeof(MaterialUtil));
                if ( type != null )
                {
                    foreach( var m in type.GetMethods(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Static))
                    {
                        // Methods are keyed by name alone, so among overloads with the same name
                        // the last one listed wins.
                        Methods[m.Name] = m;
                    }
                }
            }
        }

        private static IEnumerable<Type> LoadableTypes(Assembly a)
        {
            // When some types fail to load, the exception still carries the ones that did, and the
            // null entries are dropped.
            try { return a.GetTypes(); }
            catch ( ReflectionTypeLoadException e ) { return e.Types.Where(t => t != null); }
        }

        public static List<Texture> GetTextures(this Material shader)
        {
            var textures = new List<Texture>();

            var properties_count = GetPropertyCount(shader);
            for ( var i = 0; i < properties_count; ++i )
            {
                if ( GetPropertyType(shader, i) == ShaderPropertyType.TexEnv )
                {
                    // Every texture slot adds an entry, so a slot with no texture assigned adds
                    // null and the list follows the shader's property order.
                    textures.Add((Texture)GetPropertyValue(shader, i));
                }
            }

            return textures;
        }



        public static int GetPropertyCount(this Material shader)
        {
            return Call<int>("GetPropertyCount", shader.shader);
        }

        public static ShaderPropertyType GetPropertyType(this Material shader, int index)
        {
            return (ShaderPropertyType) Call<int>("GetPropertyType", shader.shader, index);
        }

        public static string GetPropertyName(this Material shader, int index)
        {
            return Call<string>("GetPropertyName", shader.shader, index);
        }

        public static object GetPropertyValue(this Material material, int index)
        {
            var name = GetPropertyName(material, index);
            // The name is read first because each Material getter is keyed by property name; a
            // type outside the enum returns null.
            switch ( GetPropertyType(material, index) )
            {
            case ShaderPropertyType.Color:  return material.GetColor(name);
            case ShaderPropertyType.Vector: return material.GetVector(name);
            case ShaderPropertyType.Float:  
            case ShaderPropertyType.Range:  return material.GetFloat(name);
            case ShaderPropertyType.TexEnv: return material.GetTexture(name);
            }
            return null;
        }

        public static T Call<T>(string name, params object[] parameters)
        {
            // Static methods are invoked with a null target. A name missing from the table throws
            // KeyNotFoundException, and the result is cast to T.
            return (T) Methods[name].Invoke(null, parameters);
        }
    }
}
