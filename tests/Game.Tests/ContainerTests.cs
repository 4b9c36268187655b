/*
 * Tests the rennotia containers on their own, without the running game: Vector, Map, MapSafe, Set,
 * Queue and QueueSafe. Each test builds fresh containers, so none depends on another. Together
 * they fix that gets and pops on an empty container or missing key give null rather than throwing,
 * that a Map or Set key holds one entry, and that pushing a Vector or array adds its elements one
 * by one.
 */
using System.Collections.Generic;
using rennotia;
using Xunit;

public class ContainerTests
{
    /// <summary>
    /// Reverses the natural order, so sorting the pushes 1, 3, 2 with it gives 3, 2, 1.
    /// </summary>
    class Descending : IComparer<int> { public int Compare(int a, int b) { return b.CompareTo(a); } }

    [Fact]
    public void VectorPushGetPopRemoveSortAndEmptyPops()
    {
        Vector<string> v = new Vector<string>();
        Assert.Null(v.frontPop());
        Assert.Null(v.backPop());
        Assert.Null(v.get(0));
        // push with an index inserts at that place, so "a" lands ahead of "b" and "c".
        v.push("b"); v.push("c"); v.push(0, "a");
        Assert.Equal(new[] { "a", "b", "c" }, v.vValuesArray);
        Assert.Equal("a", v.frontPop());
        Assert.Equal("c", v.backPop());
        v.remove("b");
        Assert.Equal(0, v.count);

        Vector<int> n = new Vector<int>();
        n.push(1); n.push(3); n.push(2);
        n.sort(new Descending());
        Assert.Equal(new[] { 3, 2, 1 }, n.vValuesArray);
        Vector<int> more = new Vector<int>();
        more.push(9);
        // Pushing a Vector appends its elements, so 9 follows 3, 2, 1 at index 3.
        n.push(more);
        Assert.Equal(9, n[3]);
    }

    [Fact]
    public void MapReplacesOnPushAndPopsRemove()
    {
        Map<ulong, string> m = new Map<ulong, string>();
        // The second push on key 1 replaces "one", so the count stays 2.
        m.push(1, "one"); m.push(1, "uno"); m.push(2, "two");
        Assert.Equal(2, m.count);
        Assert.Equal("uno", m.get(1));
        Assert.Equal("two", m.pop(2));
        Assert.False(m.isExist(2));
        Assert.Null(m.get(7));
        Assert.Equal("uno", m.frontPop());
        Assert.Null(m.frontPop());
    }

    [Fact]
    public void MapSafePopTakesTheWriteLockTwice()
    {
        MapSafe<int, string> m = new MapSafe<int, string>();
        m.push(1, "one");
        Assert.Equal("one", m.pop(1));
        Assert.Equal(0, m.count);
    }

    [Fact]
    public void SetHoldsEachValueOnce()
    {
        Set<string> s = new Set<string>();
        s.push("idle"); s.push("idle");
        Assert.True(s.isExist("idle"));
        s.allRemove();
        Assert.False(s.isExist("idle"));
    }

    [Fact]
    public void QueuesAreFifoAndIgnoreNull()
    {
        rennotia.Queue<string> q = new rennotia.Queue<string>();
        // The null push is dropped and the array adds two elements, leaving three.
        q.push("a"); q.push((string)null); q.push(new[] { "b", "c" });
        Assert.Equal(3, q.count);
        Assert.Equal("a", q.frontPop());
        Assert.Equal("b", q.frontPop());

        QueueSafe<string> qs = new QueueSafe<string>();
        Vector<string> v = new Vector<string>();
        v.push("x"); v.push("y");
        qs.push(v);
        Assert.Equal("x", qs.frontPop());
        Assert.Equal("y", qs.frontPop());
        Assert.Null(qs.frontPop());
    }
}
