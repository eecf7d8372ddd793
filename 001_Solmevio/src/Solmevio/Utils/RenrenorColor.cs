using System;
using UnityEngine;

namespace Solmevio.Utils {
	// A color read from or written as hexadecimal text: RRGGBB or RRGGBBAA.
	public struct RenrenorColor {
		readonly Color m_tColor;

		public RenrenorColor (Color tColor) {
			m_tColor = tColor;
		}

		public RenrenorColor (string sHex) {
			byte[] aBytes = { 255, 255, 255, 255 };
			for (int i = 0; i < aBytes.Length && i * 2 + 1 < sHex.Length; i++) {
				aBytes[i] = Convert.ToByte(sHex.Substring(i * 2, 2), 16);
			}
			m_tColor = new Color32(aBytes[0], aBytes[1], aBytes[2], aBytes[3]);
		}

		public string ToHex () {
			Color32 tColor = m_tColor;
			return tColor.r.ToString("X2") + tColor.g.ToString("X2") + tColor.b.ToString("X2") + tColor.a.ToString("X2");
		}

		public static implicit operator Color (RenrenorColor tColor) {
			return tColor.m_tColor;
		}
	}
}
