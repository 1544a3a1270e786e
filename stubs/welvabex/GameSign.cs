// Stand-in for the welvabex platform SDK's daily sign: the maker's SDK and its servers can't be had here.
// Per game id it keeps the last sign day and the count, in memory for the run, against the phone's date
// (PhoneClock), which the player's `days N` command moves on.
using System;
using System.Collections.Generic;

namespace welvabex
{
    public static class PhoneClock
    {
        public static int DaysOn;

        public static DateTime Today
        {
            get { return DateTime.Today.AddDays(DaysOn); }
        }
    }

    public class GameSign
    {
        private class SignState
        {
            public DateTime? last;
            public int count;
        }

        private static Dictionary<string, SignState> states = new Dictionary<string, SignState>();

        private static SignState State(string gameId)
        {
            SignState state;
            if (!states.TryGetValue(gameId, out state))
            {
                state = new SignState();
                states[gameId] = state;
            }
            return state;
        }

        public static bool isNeedSign(string gameId)
        {
            SignState state = State(gameId);
            return state.last == null || state.last.Value != PhoneClock.Today;
        }

        public static int getSignNum(string gameId)
        {
            return State(gameId).count;
        }

        // Whole days from the last sign day to today; 0 when never signed.
        public static int getLastAndCurrentIntervalSignDay(string gameId)
        {
            SignState state = State(gameId);
            return state.last == null ? 0 : (int)(PhoneClock.Today - state.last.Value).TotalDays;
        }

        public static void resetSignNum(string gameId)
        {
            State(gameId).count = 0;
        }

        // The callback gets 0: signed.
        public static void sign(string gameId, Action<int> callback)
        {
            SignState state = State(gameId);
            state.last = PhoneClock.Today;
            state.count++;
            callback?.Invoke(0);
        }
    }
}
