/*
 * Tests Oggetto alone, with no game running: wrapping at the screen edges and collision between
 * two objects.
 */
using Microsoft.Xna.Framework;
using Xunit;

namespace Gioco_Priberia.Tests
{
    public class OggettoTest
    {
        /// <summary>
        /// The first argument of inSchermo bounds y and the second x: below 0 wraps to the far
        /// edge, beyond 1440 or 900 wraps to 0 and returns true, while the corner (1440, 900)
        /// itself stays put and returns false.
        /// </summary>
        [Theory]
        [InlineData(-1, 100, 1440, 100, true)]
        [InlineData(100, -1, 100, 900, true)]
        [InlineData(1441, 100, 0, 100, true)]
        [InlineData(100, 901, 100, 0, true)]
        [InlineData(1440, 900, 1440, 900, false)]
        public void InSchermoRiportaDallAltraParte(float x, float y, float x2, float y2, bool fuori)
        {
            var oggetto = new Oggetto { posizione = new Vector2(x, y) };
            Assert.Equal(fuori, oggetto.inSchermo(900, 1440));
            Assert.Equal(new Vector2(x2, y2), oggetto.posizione);
        }

        [Fact]
        public void CollisioneSoloSeICerchiSiToccano()
        {
            // With origins of 10, centres 15 apart collide and 25 apart do not.
            var a = new Oggetto { origine = new Vector2(10, 10) };
            var vicino = new Oggetto { posizione = new Vector2(15, 0), origine = new Vector2(10, 10) };
            var lontano = new Oggetto { posizione = new Vector2(25, 0), origine = new Vector2(10, 10) };
            Assert.True(a.collisione(vicino));
            Assert.False(a.collisione(lontano));
        }
    }
}
