/*
 * Gives one shared T per closed type: a reference type gets a new instance, and a value type gets
 * its default.
 */
using System;

namespace Privevex.Noah.Modules
{
	internal static class Singleton<T> where T : new()
	{
		private class SingletonInternal
		{
			internal static readonly T instance = default(T) == null ? Activator.CreateInstance<T>() : default(T);
		}

		public static T Instance => SingletonInternal.instance;
	}
}
