/*
 * Value-type dictionary key for an ordered pair of types: first is compared with first and second
 * with second, so (A, B) and (B, A) are different keys.
 */
using System;

namespace Lorrorio.GMF.Core
{
    /// <summary>
    /// Dictionary key made of two types; two keys are equal when both types are.
    /// </summary>
    public struct TypePairKey : IEquatable<TypePairKey>
    {
        #region Fields

        private readonly Type _first;
        private readonly Type _second;

        #endregion

        #region Methods

        public TypePairKey(Type first, Type second)
        {
            _first = first;
            _second = second;
        }

        public Type First { get { return _first; } }
        public Type Second { get { return _second; } }

        public bool Equals(TypePairKey other)
        {
            return _first == other._first && _second == other._second;
        }

        public override bool Equals(object obj)
        {
            return obj is TypePairKey && Equals((TypePairKey)obj);
        }

        public override int GetHashCode()
        {
            // Combine accepts null types, so a default key, with both types null, hashes alike and
            // compares equal to any other default key.
            return HashCode.Combine(_first, _second);
        }

        #endregion
    }
}
