/*
 * Exposes FixtureLoader.Instance.LoadFixture as an extension method, so a script object can load
 * itself from a ComponentFixture.
 */
using System;
using Framework;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Framework
{
	public static class ComponentFixtureLoader
	{
		public static void LoadFixture([NotNull] this IComponentFixture fixture_target, [NotNull] ComponentFixture fixture_source)
		{
			FixtureLoader.Instance.LoadFixture(fixture_target, fixture_source);
		}
	}
}
