/*
 * Trims a string, returning null for null instead of throwing.
 */
using System;

namespace ElleRen.Utils {
	public static class StringUtils {

		public static string TryTrim(string value) {
			if (value == null) {
				return null;
			} else {
				return value.Trim();
			}
		}

	}
}
