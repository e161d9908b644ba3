using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

// un solo Game alla volta: MonoGame e SDL non reggono due finestre in parallelo
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gioco_Priberia.Tests
{
    /* Game1 come lo crea Program, con il contenuto caricato da un primo frame;
       Passo chiama Update con il tempo trascorso e i tasti premuti che il test sceglie. */
    class Gioco : Game1
    {
        public Gioco()
        {
            RunOneFrame();
            // The fixed seed makes every respawn of the balls repeat from run to run.
            typeof(Game1).GetField("random", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this, new Random(1));
        }

        public static T Campo<T>(Game1 gioco, string nome)
        {
            return (T)typeof(Game1).GetField(nome, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gioco);
        }

        public T Campo<T>(string nome)
        {
            return Campo<T>(this, nome);
        }

        public Oggetto[] Snake { get { return Campo<Oggetto[]>("snake"); } }

        public void Passo(int ms, params Keys[] tasti)
        {
            // MonoGame keeps keyboard state in one static place for all games. Here it is written
            // through its non-public SetKeys, so tests must not run in parallel.
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new List<Keys>(tasti) });
            // Only the elapsed time is set; the total stays zero.
            Update(new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(ms)));
        }

        /// <summary>
        /// Enter starts the game. The empty step leaves it started with no key held.
        /// </summary>
        public static Gioco Avviato()
        {
            var gioco = new Gioco();
            gioco.Passo(0, Keys.Enter);
            gioco.Passo(0);
            return gioco;
        }

        /* porta la palla sotto la testa: un passo la mangia, il successivo la rimette fuori */
        public void Mangia(string palla)
        {
            Campo<Oggetto>(palla).posizione = Snake[0].posizione;
            Passo(0);
            Passo(0);
        }
    }
}
