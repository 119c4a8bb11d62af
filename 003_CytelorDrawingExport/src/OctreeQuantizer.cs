using System;
using System.Collections.Generic;
using System.Drawing;

namespace Cytelor.Drawing.Export
{
	/// <summary>
	/// Chooses the palette with an octree: each level splits the colour cube in eight by one bit
	/// of red, green and blue. Whenever the tree holds more leaves than maxColors, the deepest
	/// inner node is folded into one leaf holding the average of its pixels.
	/// </summary>
	public class OctreeQuantizer : Quantizer
	{
		private class Node
		{
			/// <summary>
			/// Null for a leaf.
			/// </summary>
			public Node[] Children;
			public int PixelCount;
			public long Red;
			public long Green;
			public long Blue;
			public int PaletteIndex;
			/// <summary>
			/// The next inner node of the same level, for the reduction lists.
			/// </summary>
			public Node NextReducible;

			public bool IsLeaf
			{
				get { return Children == null; }
			}
		}

		private readonly int maxColors;
		private readonly int maxColorBits;
		private Node root;
		/// <summary>
		/// Inner nodes per level; the head of each list is the node reduced first.
		/// </summary>
		private Node[] reducible;
		private int leafCount;

		/// <param name="maxColors">Largest palette size, 1 to 255 (one entry stays free for
		/// transparency).</param>
		/// <param name="maxColorBits">Bits of each colour channel that tell colours apart, 1 to
		/// 8; it is the depth of the tree.</param>
		public OctreeQuantizer(int maxColors, int maxColorBits)
		{
			if (maxColors < 1 || maxColors > 255)
			{
				throw new ArgumentOutOfRangeException("maxColors", maxColors, "The number of colors should be between 1 and 255");
			}
			if (maxColorBits < 1 || maxColorBits > 8)
			{
				throw new ArgumentOutOfRangeException("maxColorBits", maxColorBits, "The number of bits should be between 1 and 8");
			}
			this.maxColors = maxColors;
			this.maxColorBits = maxColorBits;
			Clear();
		}

		protected override void Clear()
		{
			root = new Node();
			root.Children = new Node[8];
			reducible = new Node[maxColorBits];
			reducible[0] = root;
			leafCount = 0;
		}

		protected override void AddColor(int argb)
		{
			int red = (argb >> 16) & 0xFF;
			int green = (argb >> 8) & 0xFF;
			int blue = argb & 0xFF;

			Node node = root;
			int level = 0;
			while (!node.IsLeaf)
			{
				int i = ChildIndex(red, green, blue, level);
				Node child = node.Children[i];
				if (child == null)
				{
					child = new Node();
					if (level + 1 == maxColorBits)
					{
						leafCount++;
					}
					else
					{
						child.Children = new Node[8];
						child.NextReducible = reducible[level + 1];
						reducible[level + 1] = child;
					}
					node.Children[i] = child;
				}
				node = child;
				level++;
			}
			node.PixelCount++;
			node.Red += red;
			node.Green += green;
			node.Blue += blue;

			while (leafCount > maxColors)
			{
				Reduce();
			}
		}

		/// <summary>
		/// Folds the children of the deepest inner node into it. Its children are all leaves,
		/// since no deeper inner node is left.
		/// </summary>
		private void Reduce()
		{
			int level = maxColorBits - 1;
			while (reducible[level] == null)
			{
				level--;
			}
			Node node = reducible[level];
			reducible[level] = node.NextReducible;

			int children = 0;
			foreach (Node child in node.Children)
			{
				if (child != null)
				{
					node.PixelCount += child.PixelCount;
					node.Red += child.Red;
					node.Green += child.Green;
					node.Blue += child.Blue;
					children++;
				}
			}
			node.Children = null;
			leafCount -= children - 1;
		}

		protected override Color[] GetPalette()
		{
			List<Color> palette = new List<Color>(leafCount);
			AddLeaves(root, palette);
			return palette.ToArray();
		}

		private static void AddLeaves(Node node, List<Color> palette)
		{
			if (node.IsLeaf)
			{
				node.PaletteIndex = palette.Count;
				int count = Math.Max(node.PixelCount, 1);
				palette.Add(Color.FromArgb((int)(node.Red / count), (int)(node.Green / count), (int)(node.Blue / count)));
				return;
			}
			foreach (Node child in node.Children)
			{
				if (child != null)
				{
					AddLeaves(child, palette);
				}
			}
		}

		protected override int GetPaletteIndex(int argb)
		{
			int red = (argb >> 16) & 0xFF;
			int green = (argb >> 8) & 0xFF;
			int blue = argb & 0xFF;

			Node node = root;
			int level = 0;
			while (!node.IsLeaf)
			{
				// Only colours that were added are looked up, so their path always exists.
				node = node.Children[ChildIndex(red, green, blue, level)];
				level++;
			}
			return node.PaletteIndex;
		}

		/// <summary>
		/// The child for a colour at a level: one bit of red, green and blue, from the highest bit
		/// at the root down.
		/// </summary>
		private static int ChildIndex(int red, int green, int blue, int level)
		{
			int shift = 7 - level;
			return (((red >> shift) & 1) << 2) | (((green >> shift) & 1) << 1) | ((blue >> shift) & 1);
		}
	}
}
