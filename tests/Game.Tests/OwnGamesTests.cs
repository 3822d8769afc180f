/*
 * Builds each game class directly, gives it what a caller would and asserts on the state it
 * reaches. The Unity facts make bare GameObjects and destroy them at the end, and the reel fact
 * steps the player loop so that its updates run.
 */
using BririBex;
using DalroRia;
using UnityEngine;
using Xunit;
using ZalvaFen;

namespace Game.Tests
{
    /// <summary>
    /// The card and mahjong games' own classes written from their callers: the game the hall
    /// starts for a room, the card faces and the played hand, the mahjong seat message and gang
    /// counts, and the award reel.
    /// </summary>
    public class OwnGamesTests
    {
        [Fact]
        public void HallStartsTheGameOfTheRoomsGameAndKind()
        {
            var game = new TordaTia.RALREVANGamePController();

            // One controller is reused, and each InitGame replaces CurGame according to the game
            // name and the room kind given.
            game.InitGame("ddz", (int)RALREVANGameRoomType.Friend);
            Assert.IsType<DalroRiaFriendGameBase>(game.CurGame);
            Assert.True(game.IsFriendTable);
            Assert.False(game.IsCurrengMahjong);

            game.InitGame("hhmj", (int)RALREVANGameRoomType.Normal);
            Assert.IsType<SSWYFourPeopleGame>(game.CurGame);
            Assert.True(game.IsCurrengMahjong);
            Assert.True(game.IsHhmj);

            game.InitGame("ysmj", (int)RALREVANGameRoomType.Championship);
            Assert.IsType<RALREVANYanShanChampionshipGame>(game.CurGame);
            Assert.True(game.isChampionship);
        }

        [Fact]
        public void CardIdsDrawBySuitAndPointWithTheKingsLast()
        {
            var pm = new RALREVANPokerManager();
            // Ids 1, 14 and 52 give a point with a prefix and 27 gives 梅花; 53 and 54 are the two
            // kings, and 55 gives an empty string.
            Assert.Equal("黑A", pm.GetPokerPoint(1));
            Assert.Equal("红A", pm.GetPokerPoint(14));
            Assert.Equal("红K", pm.GetPokerPoint(52));
            Assert.Equal("梅花", pm.GetPokerType(27));
            Assert.Equal("小王", pm.GetPokerPoint(53));
            Assert.Equal("大王花", pm.GetPokerType(54));
            Assert.Equal(string.Empty, pm.GetPokerPoint(55));
            // Cell width shrinks as the hand grows: 10 cards give 60 and 20 give 50.
            Assert.Equal(60f, pm.UpdateCellwidthByPokercount(10));
            Assert.Equal(50f, pm.UpdateCellwidthByPokercount(20));
        }

        [Fact]
        public void PlayedCardsLeaveTheHandWhichClosesUp()
        {
            var pm = new RALREVANPokerManager();
            var hand = new GameObject("hand");
            var prefab = new GameObject("card");
            foreach (int id in new[] { 3, 14, 27, 53 })
                pm.lMyPoker.Add(pm.CreatePokerById(id, hand.transform, prefab));
            // A card raised to y = 25 counts as selected, so cards 1 and 3 give "14,53" in hand
            // order.
            pm.lMyPoker[1].transform.localPosition = new Vector3(0, 25, 0);
            pm.lMyPoker[3].transform.localPosition = new Vector3(0, 25, 0);
            Assert.Equal("14,53", pm.GetSeltPokers());
            Assert.True(pm.DidPokerCanSend());
            // 14 stands at index 1 of { "3", "14" }.
            Assert.Equal(1, pm.GetCardPosi(new[] { "3", "14" }, 14));

            // This plays the selected cards, which removes them from lMyPoker.
            pm.UpdateMyHandPokerByMySelf();

            Assert.Equal(new[] { "3", "27" }, pm.lMyPoker.ConvertAll(g => g.name).ToArray());
            // The two cards left are laid out around zero, 60 apart, and none stays selected.
            Assert.Equal(-30f, pm.lMyPoker[0].transform.localPosition.x);
            Assert.Equal(30f, pm.lMyPoker[1].transform.localPosition.x);
            Assert.False(pm.DidPokerCanSend());
            Object.Destroy(hand);
            Object.Destroy(prefab);
        }

        [Fact]
        public void MahjongSeatMessageSetsBankerOwnWindAndWall()
        {
            var gp = new ZalvaFenGamePController();
            // From this message, the banker is Right with a count of 2, the own seat is Opposite
            // and the wall holds 136 − 52 − 1 = 83.
            gp.InitPosition("0,1,2,南,西,北,东");
            Assert.Equal(RALREVANPlayerSite.Right, gp.BankerPositiion);
            Assert.Equal(2, gp.BankerCount);
            Assert.Equal(RALREVANPlayerSite.Opposite, gp.MySite);
            Assert.Equal(136 - 13 * 4 - 1, gp.Count);
            Assert.Equal(3, gp.GetSeat(RALREVANPlayerSite.Left));
            Assert.Equal(RALREVANPlayerSite.Opposite, gp.GetPlayerSite(2));

            // Each seat's string gives its ming gang count, then its an gang count, so "10" gives
            // 1 and 0 and "11" gives 1 and 1.
            gp.SetGangCount("10", "02", "00", "11");
            Assert.Equal(new[] { 1, 0, 0, 1 }, gp.MingGang.ToArray());
            Assert.Equal(new[] { 0, 2, 0, 1 }, gp.AnGang.ToArray());
        }

        [Fact]
        public void AwardReelTurnsThroughItsFramesAndStopsOnTheValue()
        {
            GameObject reel = new GameObject("1");
            UISprite sprite = reel.AddComponent<UISprite>();
            SpriteRollEffect roll = reel.AddComponent<SpriteRollEffect>();
            roll.rollTime = 1f;
            roll.cycleTime = 0.5f;
            roll.offset = 50;
            roll.InitRoll(new[] { "sz", "3", "sz1", "5" }, true, "8");

            // After three frames, the sprite is still one of the rolling frames.
            PlayerLoop.Frames(3);
            Assert.Contains(sprite.spriteName, new[] { "sz", "3", "sz1", "5" });

            // After 1.2 s, past the 1 s roll time, the reel rests on "8" at y = 0 even though its
            // offset is 50.
            PlayerLoop.Wait(1.2f);
            Assert.Equal("8", sprite.spriteName);
            Assert.Equal(0f, reel.transform.localPosition.y);
            Object.Destroy(reel);
        }
    }
}
