/*
 * Declares a generic heap shape: an item array, a Comparison delegate, two constructors, and Add
 * and Remove entry points that each take one item.
 */
using System;
using UnityEngine;

public class Heap<T>
{
    private T[] items;
    private System.Comparison<T> comparison;
    
    public Heap(System.Comparison<T> comparison) : this(0, comparison)
    {
    }
    
    public Heap(int capacity, System.Comparison<T> comparison)
    {
    }
    
    public void Add(T item)
    {
    }
    
    public void Remove(T item)
    {
    }
}
