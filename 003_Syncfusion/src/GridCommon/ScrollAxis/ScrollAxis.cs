using System;
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.GridCommon.ScrollAxis
{
    /// <summary>
    /// The sizes of the lines along an axis: every line has the default size until a size is set for it.
    /// </summary>
    internal class LineSizeCollection
    {
        readonly List<double?> sizes = new List<double?>();

        internal double DefaultLineSize { get; set; }

        internal int LineCount
        {
            get { return sizes.Count; }
            set
            {
                if (value < sizes.Count)
                    sizes.RemoveRange(value, sizes.Count - value);
                else
                    sizes.AddRange(Enumerable.Repeat<double?>(null, value - sizes.Count));
            }
        }

        internal double this[int index] => sizes[index] ?? DefaultLineSize;

        internal double TotalExtent => GetCumulatedOrigin(sizes.Count);

        /// <summary>The distance from the first line to the start of the given line.</summary>
        internal double GetCumulatedOrigin(int lineIndex)
        {
            double origin = 0;
            for (int i = 0; i < lineIndex; i++)
                origin += this[i];
            return origin;
        }

        internal void SetRange(int from, int to, double size)
        {
            for (int i = from; i <= to; i++)
                sizes[i] = size;
        }

        /// <summary>New lines take the default size; the lines after them move down.</summary>
        internal void InsertLines(int insertAtLine, int count)
        {
            sizes.InsertRange(insertAtLine, Enumerable.Repeat<double?>(null, count));
        }

        internal void RemoveLines(int removeAtLine, int count)
        {
            sizes.RemoveRange(removeAtLine, count);
        }

        internal void ResetLineSizes()
        {
            for (int i = 0; i < sizes.Count; i++)
                sizes[i] = null;
        }

        /// <summary>
        /// The scroll axis reads the sizes each time it is asked for its visible lines, so there is no change to
        /// hold back between SuspendUpdates and ResumeUpdates.
        /// </summary>
        internal void SuspendUpdates()
        {
        }

        internal void ResumeUpdates()
        {
        }
    }

    /// <summary>A line in view: its index, and its origin and size in pixels from the top of the viewport.</summary>
    internal class VisibleLineInfo
    {
        internal VisibleLineInfo(int lineIndex, double origin, double size)
        {
            LineIndex = lineIndex;
            Origin = origin;
            Size = size;
        }

        internal int LineIndex { get; }

        internal double Origin { get; }

        internal double Size { get; }
    }

    /// <summary>The lines in view, top to bottom; every one is a body line (no frozen header or footer lines).</summary>
    internal class VisibleLinesCollection : List<VisibleLineInfo>
    {
        internal int FirstBodyVisibleIndex => 0;

        internal int LastBodyVisibleIndex => Count - 1;

        internal VisibleLineInfo GetVisibleLineAtLineIndex(int lineIndex)
        {
            return this.FirstOrDefault(line => line.LineIndex == lineIndex);
        }
    }

    internal struct DoubleSpan
    {
        internal DoubleSpan(double start, double end)
        {
            Start = start;
            End = end;
        }

        internal double Start { get; }

        internal double End { get; }
    }

    /// <summary>The scroll bar of an axis: its value is the scroll offset.</summary>
    internal class ScrollInfo
    {
        internal double Value { get; set; }
    }

    /// <summary>
    /// Scrolls lines of the given sizes through a viewport of RenderSize pixels, ScrollValue pixels from the first line.
    /// </summary>
    internal class ScrollAxisBase
    {
        readonly LineSizeCollection lineSizes;

        internal ScrollAxisBase(LineSizeCollection lineSizes)
        {
            this.lineSizes = lineSizes;
        }

        internal double RenderSize { get; set; }

        internal double ScrollValue { get; set; }

        /// <summary>The lines that show at least a pixel in the viewport (worked out anew on every call).</summary>
        internal VisibleLinesCollection GetVisibleLines(bool forceRecalculation)
        {
            var lines = new VisibleLinesCollection();
            double origin = -ScrollValue;
            for (int i = 0; i < lineSizes.LineCount && origin < RenderSize; i++)
            {
                double size = lineSizes[i];
                if (origin + size > 0)
                    lines.Add(new VisibleLineInfo(i, origin, size));
                origin += size;
            }
            return lines;
        }

        internal VisibleLineInfo GetVisibleLineAtLineIndex(int lineIndex)
        {
            return GetVisibleLines(false).GetVisibleLineAtLineIndex(lineIndex);
        }

        /// <summary>Where the given lines start and end in the viewport, cut to the viewport.</summary>
        internal DoubleSpan GetVisibleLinesClipPoints(int firstIndex, int lastIndex)
        {
            var lines = GetVisibleLines(false);
            var first = lines.GetVisibleLineAtLineIndex(firstIndex);
            var last = lines.GetVisibleLineAtLineIndex(lastIndex);
            return new DoubleSpan(Math.Max(0, first.Origin), Math.Min(RenderSize, last.Origin + last.Size));
        }
    }
}
