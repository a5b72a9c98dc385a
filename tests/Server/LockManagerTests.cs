/*
 * Checks the lock manager's element locks: one user's Lock call returns a single entry, and a
 * second user's call for the same id returns none. IsLockedFor is true only for the user who
 * doesn't hold the lock. An unlock by that user frees 0 locks, while the holder's unlock frees 1
 * and lets the other user take it.
 */
using EvnoRio;
using EvnoRio.Repository;
using Xunit;

namespace Tests.Server
{
    public class LockManagerTests
    {
        [Fact]
        public void LockIsTakenByOneUserAndRefusedToASecondUntilReleased()
        {
            var manager = new LockManager();
            var first = new User();
            var second = new User();

            Assert.Single(manager.Lock(first, LockType.Element, "element-1"));
            Assert.Empty(manager.Lock(second, LockType.Element, "element-1"));
            Assert.True(manager.IsLockedFor(second, 0, "element-1"));
            Assert.False(manager.IsLockedFor(first, 0, "element-1"));

            Assert.Equal(0, manager.Unlock(second, new[] { "element-1" }));
            Assert.Equal(1, manager.Unlock(first, new[] { "element-1" }));
            Assert.Single(manager.Lock(second, LockType.Element, "element-1"));
        }
    }
}
