using UnityEngine;
using Xunit;
using ZalvaFen;

namespace Game.Tests
{
    /// <summary>
    /// The card and mahjong games' own classes written from their callers.
    /// </summary>
    public class OwnGamesTests
    {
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

            PlayerLoop.Frames(3);
            Assert.NotEqual("8", sprite.spriteName);
            Assert.Contains(sprite.spriteName, new[] { "sz", "3", "sz1", "5" });

            PlayerLoop.Wait(1.2f);
            Assert.Equal("8", sprite.spriteName);
            Assert.Equal(0f, reel.transform.localPosition.y);
            Object.Destroy(reel);
        }
    }
}
