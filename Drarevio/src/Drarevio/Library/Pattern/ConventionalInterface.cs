/*
 * A static registry for the whole process that maps a Guid to an IUnnamedInterface, so code can
 * reach an implementation by Guid alone. Registration takes the Guid from the object itself when
 * it is an IUnnamedIdentifer, or from the caller. Lookups throw KeyNotFoundException for an
 * unknown Guid, and removing an unknown Guid does nothing.
 */
using System;
using System.Collections.Generic;

namespace Drarevio.Library.Pattern
{
    /// <summary>
    /// This util is for anonymous unnamed Interface
    /// </summary>
    public sealed class ConventionalInterface
    {
        private static Dictionary<Guid, IUnnamedInterface> unnamedDictionary;

        static ConventionalInterface()
        {
            if (unnamedDictionary == null)
            {
                unnamedDictionary = new Dictionary<Guid, IUnnamedInterface>();
            }
        }

        public static void AddUnnamedInterface(IUnnamedInterface unnamed)
        {
            if (unnamed is IUnnamedIdentifer)
            {
                AddUnnamedInterface(unnamed.UnnamedGuid, unnamed);
            }
            else
            {
                throw new Exception("unnamed must implement IUnnamedIdentifier interface so as to provide GUID");
            }
        }

        public static void AddUnnamedInterface(Guid uid, IUnnamedInterface unnamed)
        {
            try
            {
                // Registering a Guid twice makes Add throw ArgumentException, which is rethrown as
                // a plain Exception with the same message.
                unnamedDictionary.Add(uid, unnamed);
            }
            catch (System.ArgumentNullException exp)
            {
                throw new Exception("Not defined IUnnamedInterface.Identifier", exp.InnerException);
            }
            catch (ArgumentException exp)
            {
                throw new Exception(exp.Message, exp.InnerException);
            }
        }

        public static void RemoveUnnamedInterface(Guid uid)
        {
            // Dictionary.Remove returns false for a missing Guid, so this does not throw for one.
            unnamedDictionary.Remove(uid);
        }

        public static IUnnamedInterface GetUnnamedInterface(Guid uid)
        {
            IUnnamedInterface unnamed;
            if (unnamedDictionary.TryGetValue(uid, out unnamed) == false)
            {
                throw new KeyNotFoundException(uid.ToString() );
            }

            return unnamed;
        }



    }
}
