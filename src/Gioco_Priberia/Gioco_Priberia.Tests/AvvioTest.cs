/*
 * Checks that one frame of a fresh game loads every texture and the font and leaves the title
 * screen up.
 */
using Xunit;

namespace Gioco_Priberia.Tests
{
    public class AvvioTest
    {
        [Fact]
        public void UnFrameCaricaTuttoIlContenutoERestaSullaSchermataIniziale()
        {
            using (var game = new Game1())
            {
                game.RunOneFrame();

                // Field names paired with the texture asset each should hold, read two at a time;
                // the bomba field expects the asset named palla.
                var immagini = new[] { "sfondo", "sfondo", "inizio", "immagine", "over", "over",
                                       "palla", "palla_blu2", "verde", "palla_verde", "bomba", "palla" };
                for (int i = 0; i < immagini.Length; i += 2)
                    Assert.Equal(immagini[i + 1], Gioco.Campo<Oggetto>(game, immagini[i]).texture.Name);
                // The snake array must reach index 199.
                Assert.Equal("ottagono", Gioco.Campo<Oggetto[]>(game, "snake")[199].texture.Name);
                Assert.NotNull(Gioco.Campo<Microsoft.Xna.Framework.Graphics.SpriteFont>(game, "font"));
                Assert.False(Gioco.Campo<bool>(game, "start"));
            }
        }
    }
}
