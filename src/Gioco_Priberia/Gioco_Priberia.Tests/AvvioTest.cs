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

                foreach (var nome in new[] { "sfondo", "inizio", "over", "palla", "verde", "bomba" })
                    Assert.NotNull(Gioco.Campo<Oggetto>(game, nome).texture);
                Assert.Equal(23, Gioco.Campo<Oggetto[]>(game, "snake")[199].texture.Width);
                Assert.NotNull(Gioco.Campo<Microsoft.Xna.Framework.Graphics.SpriteFont>(game, "font"));
                Assert.False(Gioco.Campo<bool>(game, "start"));
            }
        }
    }
}
