/*
 * Drives the game through the Gioco subclass, where each Passo call is one Update with a chosen
 * elapsed time and set of held keys. Private fields are then read back by reflection to check
 * movement, scoring, spawning, wrap-around, game over, restart, pause and exit. Tests about the
 * title screen build a fresh Gioco, and the rest start from Gioco.Avviato, where Enter has already
 * begun play. Expected positions follow a 23-pixel step from the head's start, and the head first
 * moves left.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Gioco_Priberia.Tests
{
    public class GiocoTest
    {
        /// <summary>
        /// Starting head position; tests compare against it exactly to show that no step happened.
        /// </summary>
        static readonly Vector2 centro = new Vector2(720, 450);

        [Fact]
        public void InvioAvviaIlGioco()
        {
            using (var gioco = new Gioco())
            {
                // With no key held the title screen stays; only the Enter frame sets start.
                gioco.Passo(0);
                Assert.False(gioco.Campo<bool>("start"));
                gioco.Passo(0, Keys.Enter);
                Assert.True(gioco.Campo<bool>("start"));
            }
        }

        [Fact]
        public void IlSerpenteAvanzaDaSoloQuandoPassaPiuDiInterv()
        {
            using (var gioco = Gioco.Avviato())
            {
                // 100 ms accumulated is not enough: the head stays at the centre.
                gioco.Passo(100);
                gioco.Passo(0);
                Assert.Equal(centro, gioco.Snake[0].posizione);

                // One more millisecond makes 101, and after the next zero-time frame the head is
                // at 720 - 23 = 697, the second segment takes the old head position and the third
                // keeps 743.
                gioco.Passo(1);
                gioco.Passo(0);
                Assert.Equal(new Vector2(697, 450), gioco.Snake[0].posizione);
                Assert.Equal(centro, gioco.Snake[1].posizione);
                Assert.Equal(new Vector2(743, 450), gioco.Snake[2].posizione);
            }
        }

        [Fact]
        public void OgniFrecciaGiraLaTestaELaSpostaDiUnPasso()
        {
            using (var gioco = Gioco.Avviato())
            {
                // Each key is paired with the offset one step should add; Up appears twice, so a
                // key matching the current heading is covered, and no turn reverses onto the body.
                var tasti = new[] { Keys.Down, Keys.Left, Keys.Up, Keys.Up, Keys.Right };
                var passi = new[] { new Vector2(0, 23), new Vector2(-23, 0), new Vector2(0, -23),
                                    new Vector2(0, -23), new Vector2(23, 0) };
                for (int i = 0; i < tasti.Length; i++)
                {
                    var prima = gioco.Snake[0].posizione;
                    // These two frames together move the head exactly one step; the bare frame
                    // below then adds a second step in the new heading.
                    gioco.Passo(0, tasti[i]);
                    gioco.Passo(101, tasti[i]);
                    Assert.Equal(prima + passi[i], gioco.Snake[0].posizione);
                    Assert.Equal(prima, gioco.Snake[1].posizione);

                    // il passo successivo, da solo, continua nella nuova direzione
                    gioco.Passo(0);
                    Assert.Equal(prima + passi[i] * 2, gioco.Snake[0].posizione);
                }
                Assert.False(gioco.Campo<bool>("game_over"));
            }
        }

        [Fact]
        public void LaPallaBluDaDieciPuntiAllungaEAccelera()
        {
            using (var gioco = Gioco.Avviato())
            {
                var palla = gioco.Campo<Oggetto>("palla");
                // With the ball under the head, one frame eats it: score rises by 10 and interv
                // drops from 100 to 96.
                palla.posizione = centro;
                gioco.Passo(0);
                Assert.Equal(10, gioco.Campo<int>("punteggio"));
                Assert.Equal(58, gioco.Campo<int>("n"));
                Assert.Equal(96, gioco.Campo<int>("interv"));

                // The next frame puts the ball back elsewhere, still alive.
                gioco.Passo(0);
                Assert.True(palla.vivo);
                Assert.NotEqual(centro, palla.posizione);

                // dopo diciannove palle n supera i duecento pezzi creati
                for (int i = 0; i < 18; i++)
                    gioco.Mangia("palla");
                // After 19 balls in all n is 202, which is 58 plus 18 × 8, an average of 8 per
                // ball after the first.
                Assert.Equal(202, gioco.Campo<int>("n"));
            }
        }

        [Fact]
        public void LaPallaVerdeEsceOgniOttoPalleEDaTrentaPunti()
        {
            using (var gioco = Gioco.Avviato())
            {
                var verde = gioco.Campo<Oggetto>("verde");
                // Six balls are not enough to bring out the green ball; the seventh leaves
                // contaVerde at 8 and makes it alive.
                for (int i = 0; i < 6; i++)
                    gioco.Mangia("palla");
                Assert.False(verde.vivo);

                gioco.Mangia("palla");
                Assert.Equal(8, gioco.Campo<int>("contaVerde"));
                Assert.True(verde.vivo);

                gioco.Mangia("verde");
                // 70 from seven blue balls plus 30 for the green one gives 100, and the green ball
                // is gone again.
                Assert.Equal(100, gioco.Campo<int>("punteggio"));
                Assert.False(verde.vivo);
            }
        }

        [Fact]
        public void LaBombaEsceOgniDieciPalleEToglieTrentaPunti()
        {
            using (var gioco = Gioco.Avviato())
            {
                var bomba = gioco.Campo<Oggetto>("bomba");
                // Eight balls are not enough; the ninth leaves contaBomba at 10 and brings out the
                // bomb.
                for (int i = 0; i < 8; i++)
                    gioco.Mangia("palla");
                Assert.False(bomba.vivo);

                gioco.Mangia("palla");
                Assert.Equal(10, gioco.Campo<int>("contaBomba"));
                Assert.True(bomba.vivo);

                gioco.Mangia("bomba");
                // Nine balls give 90; the bomb takes 30 off, leaving 60.
                Assert.Equal(60, gioco.Campo<int>("punteggio"));
                Assert.False(bomba.vivo);
            }
        }

        [Fact]
        public void LaTestaCheEsceRientraDallAltraParte()
        {
            using (var gioco = Gioco.Avviato())
            {
                // 32 frames of 101 ms leave the head at x = 7, which is 720 - 31 × 23, so 31 steps
                // have shown.
                for (int i = 0; i < 32; i++)
                    gioco.Passo(101);
                Assert.Equal(7, gioco.Snake[0].posizione.X);

                // The next step would give 7 - 23 = -16; below zero the head reappears at the
                // right edge, 1440.
                gioco.Passo(101);
                Assert.Equal(new Vector2(1440, 450), gioco.Snake[0].posizione);
            }
        }

        [Fact]
        public void LaTestaSulCorpoFiniscePartita()
        {
            using (var gioco = Gioco.Avviato())
            {
                // The head starts out moving left, so Right turns it back onto the body within
                // this one frame.
                gioco.Passo(0, Keys.Right);
                Assert.True(gioco.Campo<bool>("game_over"));
            }
        }

        [Fact]
        public void ADopoGameOverRicominciaDallaSchermataIniziale()
        {
            using (var gioco = Gioco.Avviato())
            {
                // Eating a ball first brings the score to 10, so the reset to 0 checked below
                // means something.
                gioco.Mangia("palla");
                gioco.Passo(0, Keys.Right);
                // la testa lascia il corpo: la partita resta finita finché non si preme A
                gioco.Passo(0, Keys.Up);
                gioco.Passo(0);
                Assert.True(gioco.Campo<bool>("game_over"));
                // A restores the initial state: title screen, score 0, interv 100, segments 23 px
                // apart to the right of the centre, with segment 199 at 720 + 4577 = 5297.
                gioco.Passo(0, Keys.A);
                Assert.False(gioco.Campo<bool>("game_over"));
                Assert.False(gioco.Campo<bool>("start"));
                Assert.Equal(0, gioco.Campo<int>("punteggio"));
                Assert.Equal(100, gioco.Campo<int>("interv"));
                Assert.Equal(new Vector2(743, 450), gioco.Snake[1].posizione);
                Assert.Equal(new Vector2(720 + 23 * 199, 450), gioco.Snake[199].posizione);

                // The new game behaves like the first: Enter, 101 ms and a bare frame give one
                // step left to 697.
                gioco.Passo(0, Keys.Enter);
                gioco.Passo(101);
                gioco.Passo(0);
                // riparte verso sinistra come la prima partita
                Assert.Equal(new Vector2(697, 450), gioco.Snake[0].posizione);
                Assert.False(gioco.Campo<bool>("game_over"));
            }
        }

        [Fact]
        public void PMetteInPausaERTenutoRiprende()
        {
            using (var gioco = Gioco.Avviato())
            {
                // While paused, a full second of frames moves nothing.
                gioco.Passo(0, Keys.P);
                gioco.Passo(500);
                gioco.Passo(500);
                Assert.Equal(centro, gioco.Snake[0].posizione);

                // One frame with R still leaves the game paused; R held for a second frame with
                // 101 ms brings back one step left.
                gioco.Passo(0, Keys.R);
                Assert.True(gioco.Campo<bool>("pausa"));
                gioco.Passo(101, Keys.R);
                gioco.Passo(0);
                Assert.Equal(new Vector2(697, 450), gioco.Snake[0].posizione);
            }
        }

        [Fact]
        public void EscChiudeIlGioco()
        {
            using (var gioco = new Gioco())
            {
                // Esc takes effect on the title screen, before any Enter.
                gioco.Passo(0, Keys.Escape);
                // Exit() di MonoGame segna _shouldExit: il ciclo di Run allora chiude la finestra
                Assert.True((bool)typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gioco));
            }
        }

        [Fact]
        public void FrecceSullaSchermataInizialeNonMuovonoNulla()
        {
            using (var gioco = new Gioco())
            {
                // Before Enter, an arrow and a second of elapsed time leave the head at the
                // centre.
                gioco.Passo(500, Keys.Up);
                gioco.Passo(500);
                Assert.Equal(centro, gioco.Snake[0].posizione);
            }
        }

        [Fact]
        public void AFuoriDalGameOverNonCambiaNulla()
        {
            using (var gioco = Gioco.Avviato())
            {
                gioco.Mangia("palla");
                // During play A leaves start and the score of 10 untouched.
                gioco.Passo(0, Keys.A);
                Assert.True(gioco.Campo<bool>("start"));
                Assert.Equal(10, gioco.Campo<int>("punteggio"));
            }
        }
    }
}
