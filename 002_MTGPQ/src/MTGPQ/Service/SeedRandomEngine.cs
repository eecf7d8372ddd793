/*
 * AutoNumber hands out consecutive integers from a start value. RandomEngine is a static random
 * source built on one shared MersenneTwister. Seed replaces that generator, so the same seed
 * replays the same sequence. Every helper draws from it, so the results depend on the order of the
 * calls.
 */
using System;
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Service
{
    public class AutoNumber
    {
        private int _value;

        public AutoNumber(int start = 0)
        {
            _value = start;
        }

        public int Next()
        {
            // Post-increment returns the value before adding one: a start of 5 gives 5, 6, 7.
            return _value++;
        }
    }

    [Obsolete("Use RenrenorRandomScope instead.")]
    public static class RandomEngine
    {
        /// <summary>
        /// Shared by all callers, so a draw anywhere advances the sequence for every other user.
        /// </summary>
        private static MersenneTwister _engine = new MersenneTwister();

        public static void Seed(uint seed)
        {
            _engine = new MersenneTwister(seed);
        }

        public static MTGPQ.Data.ManaColor ManaColor()
        {
            int shift = _engine.Next(0, 5) + 1;
            // The drawn shift is at least 1, so the value 1 << 0 is never produced.
            return (MTGPQ.Data.ManaColor)(1 << shift);
        }

        public static GemType PieceType()
        {
            int count = Enum.GetValues(typeof(GemType)).Length;
            // Assumes GemType values run from 0 up without gaps, since the index is cast straight
            // to the enum.
            int index = _engine.Next(0, count);
            return (GemType)index;
        }

        public static int Range(int min, int max)
        {
            return _engine.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            float t = Convert.ToSingle(_engine.NextDouble());
            return Mathf.Lerp(min, max, t);
        }

        public static T FromList<T>(List<T> list)
        {
            return list[Range(0, list.Count)];
        }

        public static void Shuffle<T>(List<T> list)
        {
            int n = list.Count;
            while (n > 1)
            {
                n--;
                // Fisher–Yates: walks down from the last position and swaps each one with a
                // randomly chosen position at or below it.
                int k = Range(0, n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }
    }
}
