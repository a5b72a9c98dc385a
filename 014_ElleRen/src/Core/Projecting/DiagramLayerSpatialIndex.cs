/*
 * Keeps a uniform grid of 256-unit cells over a diagram layer's elements so that a rectangle query
 * only tests elements whose inflated bounds share a cell with it. Query first calls EnsureCurrent,
 * which rebuilds the whole grid when the caller's collection version differs from the indexed one,
 * or otherwise re-indexes only the elements passed to MarkDirty. Two locks cooperate: updateRoot
 * lets one updater run at a time while it refreshes layouts outside syncRoot, and syncRoot guards
 * the shared dictionaries. stateVersion, raised by Reset, tells an updater that its prepared work
 * is stale and must be redone.
 */
using ElleRen.Core.Projecting.Styles;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ElleRen.Core.Projecting
{
	internal sealed class DiagramLayerSpatialIndex
	{
		/// <summary>
		/// Indexed bounds plus the cell keys the element was added to; a null CellKeys marks an
		/// element kept in oversizedElements instead of in cells, which is how Remove knows where
		/// to delete it from.
		/// </summary>
		private readonly struct Entry(RectangleF bounds, long[] cellKeys)
		{
			public RectangleF Bounds { get; } = bounds;
			public long[] CellKeys { get; } = cellKeys;
		}

		/// <summary>
		/// Bounds computed outside syncRoot, held until they can be applied under the lock.
		/// </summary>
		private readonly struct PreparedEntry(IConcreteDiagramElement element, RectangleF bounds)
		{
			public IConcreteDiagramElement Element { get; } = element;
			public RectangleF Bounds { get; } = bounds;
		}

		private const float CellSize = 256;
		/// <summary>
		/// An element spanning more cells than this is kept apart and returned as a candidate by
		/// every query.
		/// </summary>
		private const int MaxCellsPerElement = 256;
		/// <summary>
		/// A query spanning more cells than this skips the grid and returns every indexed element.
		/// </summary>
		private const int MaxCellsPerQuery = 4096;
		private readonly Dictionary<long, HashSet<IConcreteDiagramElement>> cells = [];
		private readonly Dictionary<IConcreteDiagramElement, Entry> entries = [];
		private readonly HashSet<IConcreteDiagramElement> oversizedElements = [];
		private readonly HashSet<IConcreteDiagramElement> dirtyElements = [];
		private readonly object syncRoot = new();
		private readonly object updateRoot = new();
		private long collectionVersion = -1;
		private long stateVersion;

		public void MarkDirty(IConcreteDiagramElement element)
		{
			lock (syncRoot)
			{
				if (element != null)
					dirtyElements.Add(element);
			}
		}

		public void Reset()
		{
			lock (syncRoot)
			{
				stateVersion++;
				collectionVersion = -1;
				cells.Clear();
				entries.Clear();
				oversizedElements.Clear();
				dirtyElements.Clear();
			}
		}

		public IList<IConcreteDiagramElement> Query(IList<IConcreteDiagramElement> elements, long currentCollectionVersion, RectangleF bounds)
		{
			while (true)
			{
				EnsureCurrent(elements, currentCollectionVersion);
				lock (syncRoot)
				{
					// Another thread reset or rebuilt the index for a different version between
					// EnsureCurrent and this lock, so the update is repeated.
					if (collectionVersion != currentCollectionVersion)
						continue;
					if (elements.Count == 0)
						return [];
					if (!TryGetCellRange(bounds, out int left, out int top, out int right, out int bottom) ||
						GetCellCount(left, top, right, bottom) > MaxCellsPerQuery)
					{
						// Invalid or very large query bounds fall back to all indexed elements,
						// still in OrderIndex order.
						return [.. entries.Keys.OrderBy(x => x.OrderIndex)];
					}

					HashSet<IConcreteDiagramElement> matchingElements = [.. oversizedElements];
					for (int y = top; y <= bottom; y++)
					{
						for (int x = left; x <= right; x++)
						{
							if (cells.TryGetValue(GetCellKey(x, y), out HashSet<IConcreteDiagramElement> cellElements))
								matchingElements.UnionWith(cellElements);
						}
					}

					// Cells are coarse, so candidates are filtered by exact intersection with
					// their stored bounds.
					IConcreteDiagramElement[] matches = [.. matchingElements
						.Where(x => entries.TryGetValue(x, out Entry entry) && entry.Bounds.IntersectsWith(bounds))];
					return [.. matches.OrderBy(x => x.OrderIndex)];
				}
			}
		}

		private void EnsureCurrent(IList<IConcreteDiagramElement> elements, long currentCollectionVersion)
		{
			lock (updateRoot)
			{
				while (true)
				{
					bool rebuilding;
					long preparedStateVersion;
					IConcreteDiagramElement[] elementsToUpdate;
					lock (syncRoot)
					{
						preparedStateVersion = stateVersion;
						rebuilding = collectionVersion != currentCollectionVersion;
						// Nothing to do: the collection version matches and no element is dirty.
						if (!rebuilding && dirtyElements.Count == 0)
							return;

						if (rebuilding)
						{
							elementsToUpdate = [.. elements.Where(x => x != null)];
							dirtyElements.Clear();
						}
						else
						{
							elementsToUpdate = [.. dirtyElements];
							// Only the snapshot is removed, so an element marked dirty again while
							// this pass runs stays queued for the next pass.
							dirtyElements.ExceptWith(elementsToUpdate);
						}
					}

					// In incremental mode, dirty elements no longer in the collection are skipped
					// here and so are only removed below.
					HashSet<IConcreteDiagramElement> activeElements = rebuilding ? null : new(elements);
					List<PreparedEntry> preparedEntries = new(elementsToUpdate.Length);
					foreach (IConcreteDiagramElement element in elementsToUpdate)
					{
						if (element == null || activeElements != null && !activeElements.Contains(element))
							continue;
						// Layout refresh and bounds computation happen outside syncRoot so that
						// MarkDirty and Reset are not blocked by them.
						element.RefreshLayoutIfNeeded();
						preparedEntries.Add(new(element, GetIndexedBounds(element)));
					}
					Dictionary<IConcreteDiagramElement, PreparedEntry> preparedEntryMap =
						rebuilding ? null : preparedEntries.ToDictionary(x => x.Element);

					lock (syncRoot)
					{
						// A Reset ran while entries were prepared; the loop takes a fresh
						// snapshot, which after Reset means a full rebuild.
						if (preparedStateVersion != stateVersion)
							continue;
						if (rebuilding)
						{
							cells.Clear();
							entries.Clear();
							oversizedElements.Clear();
							foreach (PreparedEntry entry in preparedEntries)
								Add(entry.Element, entry.Bounds);
							collectionVersion = currentCollectionVersion;
							return;
						}

						foreach (IConcreteDiagramElement element in elementsToUpdate)
						{
							Remove(element);
							if (element != null && preparedEntryMap.TryGetValue(element, out PreparedEntry entry))
								Add(entry.Element, entry.Bounds);
						}
					}
					return;
				}
			}
		}

		private void Add(IConcreteDiagramElement element, RectangleF bounds)
		{
			// Elements with NaN, infinite, out-of-range or negative-size bounds are left out of
			// the index entirely.
			if (!TryGetCellRange(bounds, out int left, out int top, out int right, out int bottom))
				return;

			long cellCount = GetCellCount(left, top, right, bottom);
			if (cellCount > MaxCellsPerElement)
			{
				oversizedElements.Add(element);
				entries[element] = new Entry(bounds, null);
				return;
			}

			List<long> cellKeys = new((right - left + 1) * (bottom - top + 1));
			for (int y = top; y <= bottom; y++)
			{
				for (int x = left; x <= right; x++)
				{
					long cellKey = GetCellKey(x, y);
					if (!cells.TryGetValue(cellKey, out HashSet<IConcreteDiagramElement> cellElements))
					{
						cellElements = [];
						cells.Add(cellKey, cellElements);
					}
					cellElements.Add(element);
					cellKeys.Add(cellKey);
				}
			}

			entries[element] = new Entry(bounds, [.. cellKeys]);
		}

		private void Remove(IConcreteDiagramElement element)
		{
			if (element == null)
				return;

			if (!entries.TryGetValue(element, out Entry entry))
				return;

			if (entry.CellKeys == null)
				oversizedElements.Remove(element);
			else
			{
				foreach (long cellKey in entry.CellKeys)
				{
					if (!cells.TryGetValue(cellKey, out HashSet<IConcreteDiagramElement> cellElements))
						continue;

					cellElements.Remove(element);
					// Empty cell sets are dropped so cells holds only occupied cells.
					if (cellElements.Count == 0)
						cells.Remove(cellKey);
				}
			}

			entries.Remove(element);
		}

		private static RectangleF GetIndexedBounds(IConcreteDiagramElement element)
		{
			// Bounds are grown by the shadow reach so the drawn shadow is found too; for
			// ShadowRadius 4 and ShadowSize (3, -6) the margin is 4 + 6 + 1 = 11 per side, and 1
			// without a style.
			RectangleF bounds = element.OutlineBounds;
			float effectRadius = 1;
			if (element.Style != null)
				effectRadius = Math.Max(effectRadius, element.Style.ShadowRadius + Math.Max(Math.Abs(element.Style.ShadowSize.Width), Math.Abs(element.Style.ShadowSize.Height)) + 1);
			bounds.Inflate(effectRadius, effectRadius);
			return bounds;
		}

		private static bool TryGetCellRange(RectangleF bounds, out int left, out int top, out int right, out int bottom)
		{
			left = top = right = bottom = 0;
			if (float.IsNaN(bounds.Left) || float.IsNaN(bounds.Top) ||
				float.IsNaN(bounds.Right) || float.IsNaN(bounds.Bottom) ||
				float.IsInfinity(bounds.Left) || float.IsInfinity(bounds.Top) ||
				float.IsInfinity(bounds.Right) || float.IsInfinity(bounds.Bottom))
			{
				return false;
			}

			// Floor keeps negative coordinates in their own cells: Left -10 and Right 300 give
			// columns -1 to 1, three cells.
			double leftCell = Math.Floor(bounds.Left / CellSize);
			double topCell = Math.Floor(bounds.Top / CellSize);
			double rightCell = Math.Floor(bounds.Right / CellSize);
			double bottomCell = Math.Floor(bounds.Bottom / CellSize);
			const double minimum = int.MinValue;
			const double maximum = int.MaxValue;
			if (leftCell < minimum || leftCell > maximum ||
				topCell < minimum || topCell > maximum ||
				rightCell < minimum || rightCell > maximum ||
				bottomCell < minimum || bottomCell > maximum)
			{
				return false;
			}

			left = (int)leftCell;
			top = (int)topCell;
			right = (int)rightCell;
			bottom = (int)bottomCell;
			// A zero width keeps one column; a negative width gives right below left and fails.
			return right >= left && bottom >= top;
		}

		private static long GetCellCount(int left, int top, int right, int bottom)
			=> ((long)right - left + 1) * ((long)bottom - top + 1);

		private static long GetCellKey(int x, int y)
			=> (((long)x) << 32) ^ (uint)y;
	}
}
