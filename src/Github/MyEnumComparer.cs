/*
 * Equality comparer for EntityType that compares values directly and hashes each by its integer
 * value.
 */
using UnityEngine;
using System.Collections.Generic;

public struct MyEnumComparer : IEqualityComparer<define.EntityType> {
    
    public bool Equals(define.EntityType x, define.EntityType y) {
        return x == y;
    }
    
    public int GetHashCode(define.EntityType obj) {
        return (int)obj;
    }
}
