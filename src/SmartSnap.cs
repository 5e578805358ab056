/*
 * Records the edges and centres of rectangles given to AddRectangle, then moves a dragged point or
 * rectangle onto any recorded coordinate within the tolerance, remembering each match so Draw can
 * paint a guide. mPoints is the per-side list that the snap methods search, and mRectangles maps
 * each side and coordinate to its rectangles and is read only by Draw. Snap on a rectangle probes
 * one edge midpoint or its centre through Snap on a point, which calls SnapVertical,
 * SnapHorizontal or a centre method, each matching with BuildValueSearch. A side that is not
 * searched keeps its last match, so ClearSnappedLines before a round of snaps keeps Draw from
 * showing old guides.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using TELTATRO.AppKit;
using TELTATRO.CoreKit;

namespace TELTATRO.CommonDialogsKit
{
	public class SmartSnap
	{
		/// <summary>
		/// Left, Right and CenterV hold x coordinates and Top, Bottom and CenterH hold y
		/// coordinates, as AddRectangle fills them; each value keys both dictionaries.
		/// </summary>
		public enum SnapSideType : int
		{
			Left, Right, Top, Bottom, CenterV, CenterH
		}

		/// <summary>
		/// Inclusive greatest difference at which a coordinate snaps: with 10, x 47 snaps to 55 but
		/// not to 58.
		/// </summary>
		private int mTolerance = 10;
		/// <summary>
		/// Starts false, so nothing snaps or draws until it is turned on.
		/// </summary>
		private bool mEnabled;
		private Color mEdgeSnapColor = Color.DodgerBlue;
		private Color mCenterSnapColor = Color.LightCoral;
		/// <summary>
		/// Per side, every coordinate in the order added, duplicates kept; Find returns the first
		/// one within tolerance, not the nearest, so with 50 then 45 recorded and tolerance 10, x
		/// 47 snaps to 50.
		/// </summary>
		private Dictionary<SnapSideType, List<int?>> mPoints = new Dictionary<SnapSideType, List<int?>>();

		/// <summary>
		/// Per side, coordinate to every rectangle added with that coordinate; only Draw reads it.
		/// </summary>
		private Dictionary<SnapSideType, Dictionary<int, List<Rectangle>>> mRectangles = new Dictionary<SnapSideType, Dictionary<int, List<Rectangle>>>();

		/// <summary>
		/// Each holds the snapped coordinate on its own axis and the probe's other coordinate,
		/// which Draw uses as the guide's starting extent.
		/// </summary>
		private Point? mSnappedCenterVertical = null;
		private Point? mSnappedCenterHorizontal = null;
		private Point? mSnappedVertical;
		private Point? mSnappedHorizontal;

		public Color EdgeSnapColor { get { return mEdgeSnapColor; } set { mEdgeSnapColor = value; } }
		public Color CenterSnapColor { get { return mCenterSnapColor; } set { mCenterSnapColor = value; } }
		public int Tolerance { get { return mTolerance; } set { mTolerance = value; } }
		public bool Enabled { get { return mEnabled; } set { mEnabled = value; } }

		public SmartSnap()
		{
			BuildCollections();
		}

		/// <summary>
		/// Gives every enum value an empty entry so the indexers in AddRectangle, Draw and the snap
		/// methods never miss a key; Clear relies on it after emptying both dictionaries.
		/// </summary>
		private void BuildCollections()
		{
			foreach (SnapSideType s in Enum.GetValues(typeof(SnapSideType)))
			{
				mRectangles.Add(s, new Dictionary<int, List<Rectangle>>());
				mPoints.Add(s, new List<int?>());
			}
		}

		/// <summary>
		/// Snapped lines are kept; a guide left over is drawn without outlines because Draw checks
		/// ContainsKey.
		/// </summary>
		public void Clear()
		{
			mRectangles.Clear();
			mPoints.Clear();
			BuildCollections();
		}

		/// <summary>
		/// For each active match, outlines the rectangles recorded at the snapped coordinate with
		/// alpha 160 and draws a 2 pixel guide that spans the probe and all those rectangles: a
		/// vertical match at (55, 200) with rectangles at x 55 spanning y 40 to 90 and 300 to 350
		/// gives a line from y 40 to 350.
		/// </summary>
		public void Draw(DrawContext cxt)
		{
			if (!mEnabled) { return; }
			int bottom;
			int top;
			Pen outlinePen;
			Pen guidePen;
			if (mSnappedVertical.HasValue)
			{
				bottom = mSnappedVertical.Value.Y;
				top = mSnappedVertical.Value.Y;
				outlinePen = new Pen(Color.FromArgb(160, mEdgeSnapColor));
				guidePen = new Pen(Color.FromArgb(255, mEdgeSnapColor), 2);
				// Both Left and Right rectangles are gathered because the match may have come from
				// either list through the snapOpposite fallback, and the stored point does not say
				// which.
				if (mRectangles[SnapSideType.Left].ContainsKey(mSnappedVertical.Value.X))
				{
					foreach (Rectangle rectangle in mRectangles[SnapSideType.Left][mSnappedVertical.Value.X])
					{
						cxt.DrawRectangle(outlinePen, rectangle);
						top = Math.Min(top, rectangle.Top);
						bottom = Math.Max(bottom, rectangle.Bottom);
					}
				}
				if (mRectangles[SnapSideType.Right].ContainsKey(mSnappedVertical.Value.X))
				{
					foreach (Rectangle rectangle in mRectangles[SnapSideType.Right][mSnappedVertical.Value.X])
					{
						cxt.DrawRectangle(outlinePen, rectangle);
						top = Math.Min(top, rectangle.Top);
						bottom = Math.Max(bottom, rectangle.Bottom);
					}
				}
				cxt.DrawLine(guidePen, new Point(mSnappedVertical.Value.X, top), new Point(mSnappedVertical.Value.X, bottom));
				outlinePen.Dispose();
				guidePen.Dispose();
			}
			if (mSnappedHorizontal.HasValue)
			{
				int right = mSnappedHorizontal.Value.X;
				int left = mSnappedHorizontal.Value.X;
				outlinePen = new Pen(Color.FromArgb(160, mEdgeSnapColor));
				guidePen = new Pen(Color.FromArgb(255, mEdgeSnapColor), 2);
				if (mRectangles[SnapSideType.Top].ContainsKey(mSnappedHorizontal.Value.Y))
				{
					foreach (Rectangle rectangle in mRectangles[SnapSideType.Top][mSnappedHorizontal.Value.Y])
					{
						cxt.DrawRectangle(outlinePen, rectangle);
						left = Math.Min(left, rectangle.Left);
						right = Math.Max(right, rectangle.Right);
					}
				}
				if (mRectangles[SnapSideType.Bottom].ContainsKey(mSnappedHorizontal.Value.Y))
				{
					foreach (Rectangle rectangle in mRectangles[SnapSideType.Bottom][mSnappedHorizontal.Value.Y])
					{
						cxt.DrawRectangle(outlinePen, rectangle);
						left = Math.Min(left, rectangle.Left);
						right = Math.Max(right, rectangle.Right);
					}
				}
				cxt.DrawLine(guidePen, new Point(left, mSnappedHorizontal.Value.Y), new Point(right, mSnappedHorizontal.Value.Y));
				outlinePen.Dispose();
				guidePen.Dispose();
			}
			// Centre guides gather only rectangles of their own centre list and use the centre
			// colour.
			if (mSnappedCenterVertical.HasValue)
			{
				bottom = mSnappedCenterVertical.Value.Y;
				top = mSnappedCenterVertical.Value.Y;
				outlinePen = new Pen(Color.FromArgb(160, mCenterSnapColor));
				guidePen = new Pen(Color.FromArgb(255, mCenterSnapColor), 2);
				if (mRectangles[SnapSideType.CenterV].ContainsKey(mSnappedCenterVertical.Value.X))
				{
					foreach (Rectangle rectangle in mRectangles[SnapSideType.CenterV][mSnappedCenterVertical.Value.X])
					{
						cxt.DrawRectangle(outlinePen, rectangle);
						top = Math.Min(top, rectangle.Top);
						bottom = Math.Max(bottom, rectangle.Bottom);
					}
				}
				cxt.DrawLine(guidePen, new Point(mSnappedCenterVertical.Value.X, top), new Point(mSnappedCenterVertical.Value.X, bottom));
				outlinePen.Dispose();
				guidePen.Dispose();
			}
			if (mSnappedCenterHorizontal.HasValue)
			{
				int right = mSnappedCenterHorizontal.Value.X;
				int left = mSnappedCenterHorizontal.Value.X;
				outlinePen = new Pen(Color.FromArgb(160, mCenterSnapColor));
				guidePen = new Pen(Color.FromArgb(255, mCenterSnapColor), 2);
				if (mRectangles[SnapSideType.CenterH].ContainsKey(mSnappedCenterHorizontal.Value.Y))
				{
					foreach (Rectangle rectangle in mRectangles[SnapSideType.CenterH][mSnappedCenterHorizontal.Value.Y])
					{
						cxt.DrawRectangle(outlinePen, rectangle);
						left = Math.Min(left, rectangle.Left);
						right = Math.Max(right, rectangle.Right);
					}
				}
				cxt.DrawLine(guidePen, new Point(left, mSnappedCenterHorizontal.Value.Y), new Point(right, mSnappedCenterHorizontal.Value.Y));
				outlinePen.Dispose();
				guidePen.Dispose();
			}
		}

		/// <summary>
		/// Adding the same rectangle twice lists it twice in both collections, so Draw outlines it
		/// twice.
		/// </summary>
		public void AddRectangle(Rectangle rect)
		{
			mPoints[SnapSideType.Left].Add(rect.Left);
			mPoints[SnapSideType.Right].Add(rect.Right);
			mPoints[SnapSideType.Top].Add(rect.Top);
			mPoints[SnapSideType.Bottom].Add(rect.Bottom);
			mPoints[SnapSideType.CenterV].Add(rect.Center().X);
			mPoints[SnapSideType.CenterH].Add(rect.Center().Y);

			if (!mRectangles[SnapSideType.Left].ContainsKey(rect.Left))
			{
				mRectangles[SnapSideType.Left].Add(rect.Left, new List<Rectangle>());
			}

			mRectangles[SnapSideType.Left][rect.Left].Add(rect);

			if (!mRectangles[SnapSideType.Right].ContainsKey(rect.Right))
			{
				mRectangles[SnapSideType.Right].Add(rect.Right, new List<Rectangle>());
			}

			mRectangles[SnapSideType.Right][rect.Right].Add(rect);

			if (!mRectangles[SnapSideType.Top].ContainsKey(rect.Top))
			{
				mRectangles[SnapSideType.Top].Add(rect.Top, new List<Rectangle>());
			}

			mRectangles[SnapSideType.Top][rect.Top].Add(rect);

			if (!mRectangles[SnapSideType.Bottom].ContainsKey(rect.Bottom))
			{
				mRectangles[SnapSideType.Bottom].Add(rect.Bottom, new List<Rectangle>());
			}

			mRectangles[SnapSideType.Bottom][rect.Bottom].Add(rect);

			if (!mRectangles[SnapSideType.CenterV].ContainsKey(rect.Center().X))
			{
				mRectangles[SnapSideType.CenterV].Add(rect.Center().X, new List<Rectangle>());
			}

			mRectangles[SnapSideType.CenterV][rect.Center().X].Add(rect);

			if (!mRectangles[SnapSideType.CenterH].ContainsKey(rect.Center().Y))
			{
				mRectangles[SnapSideType.CenterH].Add(rect.Center().Y, new List<Rectangle>());
			}

			mRectangles[SnapSideType.CenterH][rect.Center().Y].Add(rect);
		}

		/// <summary>
		/// Drops all four matches so Draw shows no guide until the next successful snap.
		/// </summary>
		public void ClearSnappedLines()
		{
			mSnappedVertical = null;
			mSnappedHorizontal = null;
			mSnappedCenterVertical = null;
			mSnappedCenterHorizontal = null;
		}

		/// <summary>
		/// Compares value.X with the recorded x coordinates of the given side; a match moves
		/// value.X and records the guide, a miss clears only this edge guide, and when disabled
		/// nothing changes and false is returned.
		/// </summary>
		public bool SnapVertical(ref Point value, SnapSideType type)
		{
			bool found = false;

			if (Enabled)
			{
				int? result = mPoints[type].Find(BuildValueSearch(value.X));

				if (result.HasValue)
				{
					found = true;
					mSnappedVertical = new Point(result.Value, value.Y);
					value.X = result.Value;
				}
				else
				{
					mSnappedVertical = null;
				}
			}

			return found;
		}

		/// <summary>
		/// Same as SnapVertical on the y axis, with the probe's X kept as the guide's start.
		/// </summary>
		public bool SnapHorizontal(ref Point value, SnapSideType type)
		{
			bool found = false;

			if (Enabled)
			{
				int? result = mPoints[type].Find(BuildValueSearch(value.Y));

				if (result.HasValue)
				{
					found = true;
					mSnappedHorizontal = new Point(value.X, result.Value);
					value.Y = result.Value;
				}
				else
				{
					mSnappedHorizontal = null;
				}
			}

			return found;
		}

		/// <summary>
		/// A match clears the vertical edge guide so only the centre guide is drawn on this axis;
		/// SnapVertical does not clear this one in return.
		/// </summary>
		public bool SnapCenterVertical(ref Point value)
		{
			bool found = false;

			if (Enabled)
			{
				int? result = mPoints[SnapSideType.CenterV].Find(BuildValueSearch(value.X));

				if (result.HasValue)
				{
					found = true;
					mSnappedCenterVertical = new Point(result.Value, value.Y);
					mSnappedVertical = null;
					value.X = result.Value;
				}
				else
				{
					mSnappedCenterVertical = null;
				}
			}

			return found;
		}

		/// <summary>
		/// Mirrors SnapCenterVertical on the y axis, clearing the horizontal edge guide on a match.
		/// </summary>
		public bool SnapCenterHorizontal(ref Point value)
		{
			bool found = false;

			if (Enabled)
			{
				int? result = mPoints[SnapSideType.CenterH].Find(BuildValueSearch(value.Y));

				if (result.HasValue)
				{
					found = true;
					mSnappedCenterHorizontal = new Point(value.X, result.Value);
					mSnappedHorizontal = null;
					value.Y = result.Value;
				}
				else
				{
					mSnappedCenterHorizontal = null;
				}
			}

			return found;
		}

		/// <summary>
		/// Snaps the midpoint of the requested edge, or the centre, then moves the rectangle so
		/// that edge lands on the match without changing its size; with X 100 and width 50, Right
		/// 150 snapped to 155 gives X 105.
		/// </summary>
		public bool Snap(ref Rectangle value, SnapSideType type, bool snapOpposite)
		{
			bool found = false;

			if (Enabled)
			{
				// originalCenter keeps the centre while center is changed by the snap, so their
				// difference is the shift to apply.
				Point originalCenter = value.Center();
				Point center = value.Center();
				Point centerLeft = value.CenterLeft();
				Point centerRight = value.CenterRight();
				Point centerTop = value.CenterTop();
				Point centerBottom = value.CenterBottom();

				switch (type)
				{
					case SnapSideType.Left:
						found = Snap(ref centerLeft, SnapSideType.Left, snapOpposite);
						if (found)
						{
							value.X = centerLeft.X;
						}
						break;
					case SnapSideType.Right:
						found = Snap(ref centerRight, SnapSideType.Right, snapOpposite);
						if (found)
						{
							value.X -= value.Right - centerRight.X;
						}
						break;
					case SnapSideType.Top:
						found = Snap(ref centerTop, SnapSideType.Top, snapOpposite);
						if (found)
						{
							value.Y = centerTop.Y;
						}
						break;
					case SnapSideType.Bottom:
						found = Snap(ref centerBottom, SnapSideType.Bottom, snapOpposite);
						if (found)
						{
							value.Y -= value.Bottom - centerBottom.Y;
						}
						break;
					// The centre's movement is applied as a shift to the whole rectangle, so width
					// and height stay as they were.
					case SnapSideType.CenterV:
						found = Snap(ref center, SnapSideType.CenterV, snapOpposite);
						if (found)
						{
							value.X -= originalCenter.X - center.X;
							value.Y -= originalCenter.Y - center.Y;
						}
						break;
					case SnapSideType.CenterH:
						// With snapOpposite, a centre request may fall back to the other axis's
						// centre, so both offsets are applied; the one not snapped is zero.
						found = Snap(ref center, SnapSideType.CenterH, snapOpposite);
						if (found)
						{
							value.X -= originalCenter.X - center.X;
							value.Y -= originalCenter.Y - center.Y;
						}
						break;
					default:
						break;
				}
			}

			return found;
		}

		/// <summary>
		/// Tries both axes independently and returns true if either matched, so both centre guides
		/// may be set at once.
		/// </summary>
		public bool SnapCenter(ref Point value)
		{
			bool found = false;

			if (Enabled)
			{
				found |= SnapCenterVertical(ref value);
				found |= SnapCenterHorizontal(ref value);
			}

			return found;
		}

		/// <summary>
		/// Tries the requested side, and with snapOpposite falls back to the opposite edge list on
		/// the same axis, or for a centre to the other axis's centre; a failed first attempt clears
		/// its guide before the fallback may set one.
		/// </summary>
		public bool Snap(ref Point value, SnapSideType type, bool snapOpposite)
		{
			bool found = false;

			if (Enabled)
			{
				switch (type)
				{
					case SnapSideType.Left:
						found = SnapVertical(ref value, SnapSideType.Left);
						if (!found && snapOpposite)
						{
							found = SnapVertical(ref value, SnapSideType.Right);
						}

						break;
					case SnapSideType.Right:
						found = SnapVertical(ref value, SnapSideType.Right);

						if (!found && snapOpposite)
						{
							found = SnapVertical(ref value, SnapSideType.Left);
						}

						break;
					case SnapSideType.Top:
						found = SnapHorizontal(ref value, SnapSideType.Top);
						if (!found && snapOpposite)
						{
							found = SnapHorizontal(ref value, SnapSideType.Bottom);
						}
						break;
					case SnapSideType.Bottom:
						found = SnapHorizontal(ref value, SnapSideType.Bottom);
						if (!found && snapOpposite)
						{
							found = SnapHorizontal(ref value, SnapSideType.Top);
						}
						break;
					// The fallback for CenterV moves Y rather than X, since SnapCenterHorizontal
					// works on the y coordinate.
					case SnapSideType.CenterV:
						found = SnapCenterVertical(ref value);
						if (!found && snapOpposite)
						{
							found = SnapCenterHorizontal(ref value);
						}
						break;
					case SnapSideType.CenterH:
						found = SnapCenterHorizontal(ref value);
						if (!found && snapOpposite)
						{
							found = SnapCenterVertical(ref value);
						}

						break;
					default:
						break;
				}
			}

			return found;
		}

		/// <summary>
		/// The predicate captures val but reads mTolerance when it runs; value.Value is read
		/// without a null check, and AddRectangle only ever adds ints.
		/// </summary>
		private Predicate<int?> BuildValueSearch(int val)
		{
			return (int? value) =>
					{
						if (Math.Abs(val - value.Value) <= mTolerance)
						{
							return true;
						}
						return false;
					};
		}

		/// <summary>
		/// Reads the "Snap" subkey, keeping current values as defaults for missing entries; the
		/// colours are not stored.
		/// </summary>
		public void LoadSettings(Registry reg)
		{
			using (Registry snapReg = new Registry(reg, "Snap"))
			{
				mEnabled = snapReg.GetBool("Enabled", mEnabled);
				mTolerance = snapReg.GetInt("Tolerance", mTolerance);
			}
		}

		/// <summary>
		/// Writes the same two entries LoadSettings reads, under the same "Snap" subkey.
		/// </summary>
		public void SaveSettings(Registry reg)
		{
			using (Registry snapReg = new Registry(reg, "Snap"))
			{
				snapReg.Set("Enabled", mEnabled);
				snapReg.Set("Tolerance", mTolerance);
			}
		}
	}
}
