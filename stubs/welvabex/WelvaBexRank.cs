// Stand-in for the welvabex platform SDK (ads, analytics, ranking server, store, daily sign): the maker's SDK
// and its servers can't be had here. This part is the ranking server and the goods store, kept in memory
// for the run: goods per (game id, goods id), the phone's one user, and per ranking id one row per player
// (here only that user): their best submitted score, with the name and head as last submitted.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace welvabex
{
    public class WelvaBexRank
    {
        public enum SubmitUserInfoCallback_retcode
        {
            RET_SUCCESS,
            RET_FAIL
        }

        private static Dictionary<string, int> goods = new Dictionary<string, int>();
        private static Dictionary<string, GameRankUserInfo> scores = new Dictionary<string, GameRankUserInfo>();
        // The one player on this phone, as last submitted, named on its rank rows.
        private static GameUserInfo user = new GameUserInfo();

        private static string Key(string gameId, int goodsId)
        {
            return gameId + "/" + goodsId;
        }

        // defaultValue is what an unset goods id holds.
        public static int getSelfGoods(string gameId, int goodsId, int defaultValue = 0)
        {
            int value;
            return goods.TryGetValue(Key(gameId, goodsId), out value) ? value : defaultValue;
        }

        public static void setSelfGoods(string gameId, int goodsId, int value)
        {
            goods[Key(gameId, goodsId)] = value;
        }

        public static void addSelfGoods(string gameId, int goodsId, int num, int flag = 0)
        {
            setSelfGoods(gameId, goodsId, getSelfGoods(gameId, goodsId) + num);
        }

        public static void useSelfGoods(string gameId, int goodsId, int num, int flag = 0)
        {
            setSelfGoods(gameId, goodsId, getSelfGoods(gameId, goodsId) - num);
        }

        public static void submitUserInfo(string gameId, GameUserInfo info, Action<SubmitUserInfoCallback_retcode> callback)
        {
            user = new GameUserInfo() { user_name = info.user_name, sex = info.sex, head_id = info.head_id };
            callback?.Invoke(SubmitUserInfoCallback_retcode.RET_SUCCESS);
        }

        // Never null: name "", sex 0, head_id "0" until submitted; score is the best submitted under this id, "" when none.
        public static GameUserInfo getSelfInfo(string gameId)
        {
            return new GameUserInfo() { user_name = user.user_name, sex = user.sex, head_id = user.head_id, score = getSelfRankScore(gameId, "week") };
        }

        public static void submitRankScore(string rankId, string score, Action<int> callback)
        {
            string best = getSelfRankScore(rankId, "week");
            scores[rankId] = new GameRankUserInfo() { rank_id = 1, score = Value(best) > Value(score) ? best : score, user_name = user.user_name, head_id = user.head_id };
            callback?.Invoke(0);
        }

        private static double Value(string score)
        {
            double value;
            return double.TryParse(score, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.MinValue;
        }

        public static List<GameRankUserInfo> getRankInfo(string rankId, string period)
        {
            GameRankUserInfo row;
            return scores.TryGetValue(rankId, out row) ? new List<GameRankUserInfo>() { row } : new List<GameRankUserInfo>();
        }

        // The one row is this player's: place 1, or -1 when nothing was submitted.
        public static int getSelfRankId(string rankId, string period)
        {
            return scores.ContainsKey(rankId) ? 1 : -1;
        }

        public static string getSelfRankScore(string rankId, string period)
        {
            GameRankUserInfo row;
            return scores.TryGetValue(rankId, out row) ? row.score : "";
        }
    }
}
