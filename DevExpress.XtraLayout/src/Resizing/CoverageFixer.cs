/*
 * Rearranges rectangular elements in place so that none overlap and each is stretched toward its
 * neighbours. Fix first pushes overlapping pairs apart. It then grows every element's edges toward
 * the nearest element or an outer frame. After that it repeatedly looks for a four-element
 * arrangement, lengthens that arrangement's upper element, shifts everything below it down and
 * grows again. Every step changes the Element objects reached through List.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.XtraLayout.Resizing;

namespace DevExpress.XtraLayout.Resizing {
	public class CoverageFixer {
		protected readonly List<Element> List;

		internal CoverageFixer(List<Element> lst) {
			List = lst;
		}

		/// <summary>
		/// An item that is not an Element makes the foreach cast throw InvalidCastException.
		/// </summary>
		public static void Fix(System.Collections.ICollection lst) {
			List<Element> el = new List<Element>(lst.Count);
			foreach(Element elem in lst) el.Add(elem);
			Fix(el);
		}

		public static void Fix(List<Element> lst) {
			// Empty input returns early because GrowToBounds reads List[0].
			if(lst.Count == 0) return;
			new CoverageFixer(lst).Fix();
		}

		void Fix() {
			DeCross();
			GrowToBounds();
			// More than 10000 passes that still find a match throw.
			int c = 10000;
			while(true) {
				c--;
				if(c <= 0) throw new LayoutControlInternalException("Coverage fixer fails");

				Element upper;
				Element second;
				if(!FindSvastika(out upper, out second)) return;

				// Example: upper.Bottom 10 and second.Bottom 15 give 5, so elements with Top
				// greater than 10 move down 5 and upper then stretches to 15.
				int shiftOffset = second.Bottom - upper.Bottom;
				foreach(Element elem in List)
					if(elem.Top > upper.Bottom)
						elem.Shift(true, shiftOffset);

				upper.Bottom = second.Bottom;
				GrowToBounds();
			}
		}

		/// <summary>
		/// Sets a frame one unit outside the outermost edges, then grows tops, lefts, rights and
		/// bottoms in that order; each pass sees the edges moved by earlier passes.
		/// </summary>
		void GrowToBounds() {
			int l, r;
			l = r = List[0].Left;
			int t, b;
			t = b = List[0].Bottom;
			foreach(Element elem in List) {
				if(elem.Top <= t) t = elem.Top - 1;
				if(elem.Bottom >= b) b = elem.Bottom + 1;
				if(elem.Left <= l) l = elem.Left - 1;
				if(elem.Right >= r) r = elem.Right + 1;
			}
			foreach(Element elem in List) GrowToBounds(elem, t, true, false);
			foreach(Element elem in List) GrowToBounds(elem, l, false, false);
			foreach(Element elem in List) GrowToBounds(elem, r, false, true);
			foreach(Element elem in List) GrowToBounds(elem, b, true, true);
		}

		/// <summary>
		/// Stops the edge one unit short of the nearest element beyond it that overlaps e on the
		/// other axis (Crosses with !vertical), or of the frame bound. Example: e.Top 10, a
		/// neighbour with Bottom 4 and frame -1 give e.Top 5.
		/// </summary>
		private void GrowToBounds(Element e, int externalBound, bool vertical, bool max) {
			int newBound = externalBound;
			foreach(Element ce in List)
				if(((object)e) != ((object)ce) && e.Crosses(ce, !vertical)) {
					if(max) {
						if(e.MaxPos(vertical) < ce.MinPos(vertical) && ce.MinPos(vertical) < newBound)
							newBound = ce.MinPos(vertical);
					} else {
						if(e.MinPos(vertical) > ce.MaxPos(vertical) && ce.MaxPos(vertical) > newBound)
							newBound = ce.MaxPos(vertical);
					}
				}
			if(vertical) {
				if(max)
					e.Bottom = newBound - 1;
				else
					e.Top = newBound + 1;
			} else {
				if(max)
					e.Right = newBound - 1;
				else
					e.Left = newBound + 1;
			}
		}

		/// <summary>
		/// The Conditional attribute removes calls to this unless DEBUG is defined.
		/// </summary>
		[Conditional("DEBUG")]
		void AssertNotCrosses() {
			for(int i = 0; i < List.Count; i++)
				for(int j = i + 1; j < List.Count; j++)
					if(List[i].Crosses(List[j]))
						throw new LayoutControlInternalException("Internal error");
		}

		private void DeCross() {
			for(int i = 0; i < List.Count; i++)
				for(int j = i + 1; j < List.Count; j++)
					DeCrossStep(List[i], List[j]);
		}

		private void DeCrossStep(Element e1, Element e2) {
			if(!e1.Crosses(e2)) return;
			bool vert; Element fix, mov; int range;
			ResolveDecrossing(e1, e2, out vert, out fix, out mov, out range);

			// Elements starting at or past mov's start move together with it. When both start
			// together the bound moves up one so fix stays put, and mov still moves through the mm
			// == mov test.
			int rangeMinBound = mov.MinPos(vert);
			if(rangeMinBound == fix.MinPos(vert))
				rangeMinBound++; // division should be proper (non-zero length)
			foreach(Element mm in List)
				if(mm.MinPos(vert) >= rangeMinBound || mm == mov)
					mm.Shift(vert, range);
		}

		private int GetMoveRange(bool vertical, Element fix, Element mov) {
			return fix.MaxPos(vertical) - mov.MinPos(vertical) + 1;
		}

		void ResolveDecrossing(Element e1, Element e2, out bool vertical, out Element fix, out Element mov, out int range) {
			Element fixV, movV, fixH, movH;
			int rangeV, rangeH;

			ResolveDecrossing(e1, e2, true,  out fixV, out movV, out rangeV);
			ResolveDecrossing(e1, e2, false, out fixH, out movH, out rangeH);

			// The axis needing the smaller shift wins; a tie goes to vertical.
			if(rangeV <= rangeH) {
				vertical = true;
				fix = fixV;
				mov = movV;
				range = rangeV;
			} else {
				vertical = false;
				fix = fixH;
				mov = movH;
				range = rangeH;
			}
		}

		void ResolveDecrossing(Element e1, Element e2, bool vertical, out Element fix, out Element mov, out int range) {
			// The earlier-starting element stays fixed, or on equal starts the earlier-ending one.
			// range puts mov's start one past fix's end. Example: fix 0..9 and mov 5..14 give
			// range 5.
			if(e1.MinPos(vertical) < e2.MinPos(vertical)) { fix = e1; mov = e2; }
			else
				if(e1.MinPos(vertical) > e2.MinPos(vertical)) { fix = e2; mov = e1; }
				else // borders coincide
					if(e1.MaxPos(vertical) <= e2.MaxPos(vertical)) { fix = e1; mov = e2; }
					else { fix = e2; mov = e1; }

			range = fix.MaxPos(vertical) - mov.MinPos(vertical) + 1;
		}

		/// <summary>
		/// Tries all ordered four-element combinations, so the cost grows with the fourth power of
		/// the count; returns upper and lowerS of the first match.
		/// </summary>
		bool FindSvastika(out Element top, out Element side) {
			// (upper lower) (upperS lowerS), upper.Bottom < lower.Top, lowerS.Top >= upper.Bottom, upperS.Bottom < lower.Top
			foreach(Element upper in List)
				foreach(Element lower in List)
					if(upper.Bottom < lower.Top && upper.Crosses(lower, /* horizontal */false))
						foreach(Element lowerS in List)
							if(lowerS.Crosses(upper, true) && lowerS.Crosses(lower, false))
								foreach(Element upperS in List)
									if(upperS.Crosses(upper, false) && upperS.Crosses(lower, true) && upperS.Crosses(lowerS, true)) {
										top = upper; side = lowerS;
										return true;
									}
			top = side = null;
			return false;
		}

	}
}
