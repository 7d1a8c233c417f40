/*
 * Reflection helpers that look up methods by name and signature and build delegates bound to an
 * object. The delegate-typed GetMethod overloads read the parameter and return types from the
 * delegate's Invoke method and accept a method only if both match. The CreateBase helpers take a
 * function pointer from the method declared on a chosen base type, so the returned delegate runs
 * that exact implementation. EmptyMethod overloads are no-op targets for callbacks.
 */
namespace Norribex
{
	using System.Reflection;
	using System;
	public static class Methody
	{
		public static void EmptyMethod()
		{
		}
		public static void EmptyMethod<A0>(A0 a0)
		{
		}
		public static void EmptyMethod<A0, A1>(A0 a0, A1 a1)
		{
		}
		public static void EmptyMethod<A0, A1, A2>(A0 a0, A1 a1, A2 a2)
		{
		}
		/// <summary>
		/// Finds a non-public static method whose parameter types match parameter_types exactly;
		/// returns null when none does.
		/// </summary>
		public static MethodInfo GetStaticInternalMethod(this Type class_type, string method_name, params Type[] parameter_types)
		{
			return class_type.GetMethod(method_name, BindingFlags.Static | BindingFlags.NonPublic, null, parameter_types, null);
		}
		public static MethodInfo GetMethod(this Type class_type, string method_name, BindingFlags binding_attr, params Type[] parameter_types)
		{
			return class_type.GetMethod(method_name, binding_attr, null, parameter_types, null);
		}
		/// <summary>
		/// Type.GetMethod(string, Type[]) searches public methods only. A name match whose return
		/// type differs from the delegate's is rejected with null rather than an exception.
		/// </summary>
		public static MethodInfo GetMethod(this Type class_type, string method_name, Type delegate_type)
		{
			MethodInfo delegate_method = delegate_type.GetMethod("Invoke");
			ParameterInfo[] parameters = delegate_method.GetParameters();
			Type[] parameter_types = new Type[parameters.Length];
			for (int i = 0; i < parameters.Length; ++i)
			{
				parameter_types[i] = parameters[i].ParameterType;
			}
			var method = class_type.GetMethod(method_name, parameter_types);
			if (method == null)
				return null;
			if (delegate_method.ReturnType != method.ReturnType)
				return null;
			return method;
		}
		public static MethodInfo GetMethod(this Type class_type, string method_name, Type delegate_type, BindingFlags binding_attr)
		{
			MethodInfo delegate_method = delegate_type.GetMethod("Invoke");
			ParameterInfo[] parameters = delegate_method.GetParameters();
			Type[] parameter_types = new Type[parameters.Length];
			for (int i = 0; i < parameters.Length; ++i)
			{
				parameter_types[i] = parameters[i].ParameterType;
			}
			var method = class_type.GetMethod(method_name, binding_attr, null, parameter_types, null);
			if (method == null)
				return null;
			if (delegate_method.ReturnType != method.ReturnType)
				return null;
			return method;
		}
		/// <summary>
		/// Building the delegate from a raw function pointer binds this_object to base_type's own
		/// body, so an override on this_object's class is not called. Abstract methods have no body
		/// and are rejected. GetMethod by name alone throws AmbiguousMatchException if the name is
		/// overloaded.
		/// </summary>
		public static T CreateBaseMethod<T>(object this_object, Type base_type, string method_name, bool allow_ancestor) where T : class
		{
			MethodInfo base_method = base_type.GetMethod(method_name);
			if (base_method == null || base_method.IsAbstract)
				return null;
			// With allow_ancestor false, a method that base_type only inherits is refused.
			if (!allow_ancestor && base_method.DeclaringType != base_type)
				return null;
			IntPtr ptr = base_method.MethodHandle.GetFunctionPointer();
			var callback = Activator.CreateInstance(typeof(T), this_object, ptr) as T;
			return callback;
		}
		/// <summary>
		/// Same pointer binding applied to the property's public getter, giving a Func that reads
		/// the base implementation.
		/// </summary>
		public static Func<T> CreateBasePropertyGet<T>(object this_object, Type base_type, string property_name, bool allow_ancestor)
		{
			PropertyInfo base_property = base_type.GetProperty(property_name);
			if (base_property == null)
				return null;
			MethodInfo base_method = base_property.GetGetMethod();
			if (base_method == null || base_method.IsAbstract)
				return null;
			if (!allow_ancestor && base_method.DeclaringType != base_type)
				return null;
			IntPtr ptr = base_method.MethodHandle.GetFunctionPointer();
			var callback = Activator.CreateInstance(typeof(Func<T>), this_object, ptr) as Func<T>;
			return callback;
		}
		/// <summary>
		/// Setter counterpart, returning an Action that writes through the base implementation.
		/// </summary>
		public static Action<T> CreateBasePropertySet<T>(object this_object, Type base_type, string property_name, bool allow_ancestor)
		{
			PropertyInfo base_property = base_type.GetProperty(property_name);
			if (base_property == null)
				return null;
			MethodInfo base_method = base_property.GetSetMethod();
			if (base_method == null || base_method.IsAbstract)
				return null;
			if (!allow_ancestor && base_method.DeclaringType != base_type)
				return null;
			IntPtr ptr = base_method.MethodHandle.GetFunctionPointer();
			var callback = Activator.CreateInstance(typeof(Action<T>), this_object, ptr) as Action<T>;
			return callback;
		}
	}
}
