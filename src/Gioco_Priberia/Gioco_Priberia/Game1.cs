/*
 * Runs a snake-style game in a 1440x900 window. LoadContent lays the segments out in a row, and
 * Update moves the body by copying each segment into its predecessor's place, then steps the head
 * 23 pixels. A step happens either when the milliseconds gathered in tempo pass interv, or at once
 * on a fresh arrow-key press. Eating the blue ball raises the score, lengthens the drawn body,
 * shortens interv, and advances counters that bring in a green bonus and a bomb. Update and Draw
 * share every value through fields, and key presses are found by comparing tastiera with
 * tastiera2, the previous frame's copy.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Gioco_Priberia
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        SpriteFont font;
        /// <summary>
        /// Running x coordinate used while laying out segments. It starts at the screen centre and
        /// grows by 23 for each segment.
        /// </summary>
        int xSegmento = 0;

        /// <summary>
        /// Back-buffer height, also passed to inSchermo as the wrap limit for the head.
        /// </summary>
        const int h = 900;
        /// <summary>
        /// Back-buffer width, also the wrap limit for the head's x coordinate.
        /// </summary>
        const int w = 1440;
        /// <summary>
        /// Only the first segmenti slots are created and moved. Slot 0 is the head.
        /// </summary>
        Oggetto[] snake = new Oggetto[300];
        Oggetto sfondo = new Oggetto();
        Oggetto car = new Oggetto();
        Oggetto palla = new Oggetto();
        Oggetto over = new Oggetto();
        Oggetto inizio = new Oggetto();
        Oggetto verde = new Oggetto();
        Oggetto bomba = new Oggetto();
        /// <summary>
        /// Source of the random spawn positions for the blue ball, the green bonus and the bomb.
        /// </summary>
        Random random = new Random();
        /// <summary>
        /// Keyboard state read this frame.
        /// </summary>
        KeyboardState tastiera = new KeyboardState();
        /// <summary>
        /// Keyboard state from the previous Update. A key counts as newly pressed only when it is
        /// down in tastiera and up here.
        /// </summary>
        KeyboardState tastiera2 = new KeyboardState();

        Boolean game_over = false;

        int punteggio = 0;
        int tempo = 0;
        /// <summary>
        /// Number of body segments after the head that are drawn and tested for self-collision. It
        /// starts at 50 and grows by 8 per blue ball.
        /// </summary>
        int n = 50;
        /// <summary>
        /// How many segments exist and are shifted on each step. The shown code only ever sets it
        /// to 200.
        /// </summary>
        int segmenti = 200;
        /// <summary>
        /// The bomb is active while this counter is a multiple of 10.
        /// </summary>
        int contaBomba = 1;
        /// <summary>
        /// Milliseconds between timed steps. It starts at 100 and drops by 4 per blue ball, so
        /// after 25 balls it reaches 0 and a step happens on every update.
        /// </summary>
        int interv = 100;
        /// <summary>
        /// While false, Draw shows the title image and Update does no game logic. Enter sets it.
        /// </summary>
        Boolean start = false;
        Boolean pausa = false;
        /// <summary>
        /// The green bonus is active while this counter is a multiple of 8.
        /// </summary>
        int contaVerde = 1;



        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

        }


        protected override void Initialize()
        {
           
            graphics.PreferredBackBufferWidth = w;
            graphics.PreferredBackBufferHeight = h;
            graphics.IsFullScreen = false;
            graphics.ApplyChanges();
            base.Initialize();
        }


        protected override void LoadContent()
        {
            xSegmento = graphics.GraphicsDevice.Viewport.Width / 2;
            spriteBatch = new SpriteBatch(GraphicsDevice);



            sfondo.texture = Content.Load<Texture2D>("sfondo");
            sfondo.posizione = new Vector2(0, 0);

            palla.texture = Content.Load<Texture2D>("palla_blu2");

          
            palla.vivo = false;

            over.texture = Content.Load<Texture2D>("over");

            verde.texture = Content.Load<Texture2D>("palla_verde");

            verde.vivo = false;

            inizio.texture = Content.Load<Texture2D>("immagine");
            bomba.texture = Content.Load<Texture2D>("palla");
        


            font = Content.Load<SpriteFont>("font");

        
            // The head is reset to the centre on every pass, so only its last placement counts.
            // With a 1440x900 viewport the head ends at (720,450) and segment i at (720+23*i,
            // 450), a row trailing to the right of a head that faces left.
            for (int i = 0; i < segmenti; i++)
            {

                 snake[i] = new Oggetto();
                snake[i].texture = Content.Load<Texture2D>("ottagono");
                snake[0].posizione = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
                snake[i].posizione.X += xSegmento;
                xSegmento += 23;
                snake[i].posizione.Y += graphics.GraphicsDevice.Viewport.Height / 2;
                // Because start is false during loading, every segment is marked alive here.
                if (i <= n || !start)
                    snake[i].vivo = true;
                else
                {
                    snake[i].vivo = false;

                }


            }


        }


        protected override void UnloadContent()
        {

        }


        protected override void Update(GameTime gameTime)
        {

            // Read once so that every check in this frame sees the same state.
            tastiera = Keyboard.GetState();

            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
                this.Exit();

            // Edge-triggered: holding Enter counts as a single press.
            if (tastiera.IsKeyDown(Keys.Enter) && tastiera2.IsKeyUp(Keys.Enter))
            {
                start = true;

            }
            if (tastiera.IsKeyDown(Keys.P) && tastiera2.IsKeyUp(Keys.P))
            {
                pausa = true;
            }
            if (tastiera.IsKeyDown(Keys.R) && tastiera2.IsKeyDown(Keys.R))
            {
                pausa = false;
            }
            // All movement, pickups, game-over handling and wrapping run only after start and
            // while not paused.
            if (start == true && pausa == false)
            #region direzioni
            {

                // Direction codes are 1 up, 2 right, 3 down and 4 left. On a timed step the body
                // is shifted tail-first, so each segment takes the old position of the one ahead
                // before the head moves. Shifting from the front instead would copy the head's
                // position down the whole array.
                if (snake[0].direzione == 4)
                {
                    if (tempo > interv)
                    {
                        tempo = 0;


                        for (int m = segmenti - 1; m > 0; m--)
                        {
                            snake[m].posizione.X = snake[m - 1].posizione.X;
                            snake[m].posizione.Y = snake[m - 1].posizione.Y;

                        }

                        snake[0].posizione.X -= 23;
                    }
                }
                if (snake[0].direzione == 1)
                {
                    if (tempo > interv)
                    {
                        tempo = 0;
                        for (int m = segmenti - 1; m > 0; m--)
                        {
                            snake[m].posizione.X = snake[m - 1].posizione.X;
                            snake[m].posizione.Y = snake[m - 1].posizione.Y;
                        }

                        snake[0].posizione.Y -= 23;
                    }
                }
                if (snake[0].direzione == 2)
                {
                    if (tempo > interv)
                    {
                        tempo = 0;
                        for (int m = segmenti - 1; m > 0; m--)
                        {
                            snake[m].posizione.X = snake[m - 1].posizione.X;
                            snake[m].posizione.Y = snake[m - 1].posizione.Y;

                        }

                        snake[0].posizione.X += 23;

                    }
                }
                if (snake[0].direzione == 3)
                {
                    if (tempo > interv)
                    {
                        tempo = 0;
                        for (int m = segmenti - 1; m > 0; m--)
                        {
                            snake[m].posizione.X = snake[m - 1].posizione.X;
                            snake[m].posizione.Y = snake[m - 1].posizione.Y;
                        }

                        snake[0].posizione.Y += 23;


                    }
                }
                // With frames of about 16 ms and interv at 100, tempo passes 100 on the seventh
                // frame (112), giving a step roughly every seven updates.
                tempo = tempo + gameTime.ElapsedGameTime.Milliseconds;

                //con tastiera controlli la direzione
                if (!(snake[0].posizione.X < 0 && snake[0].posizione.X <= w
                        && snake[0].posizione.Y >= 0 && snake[0].posizione.Y <= h))

                {
                    // A fresh arrow press sets the direction and takes one extra step at once. It
                    // leaves tempo running, so a timed step may follow soon after.
                    if (tastiera.IsKeyDown(Keys.Up) && tastiera2.IsKeyUp(Keys.Up))
                    {
                        snake[0].direzione = 1;

                        for (int m = segmenti - 1; m > 0; m--)
                        {
                            snake[m].posizione.X = snake[m - 1].posizione.X;
                            snake[m].posizione.Y = snake[m - 1].posizione.Y;

                        }
                        snake[0].posizione = new Vector2(snake[0].posizione.X, snake[0].posizione.Y - 23);

                    }

                    if (tastiera.IsKeyDown(Keys.Down) && tastiera2.IsKeyUp(Keys.Down))
                    {
                        snake[0].direzione = 3;

                        for (int m = segmenti - 1; m > 0; m--)
                        {
                            snake[m].posizione.X = snake[m - 1].posizione.X;
                            snake[m].posizione.Y = snake[m - 1].posizione.Y;

                        }
                        snake[0].posizione = new Vector2(snake[0].posizione.X, snake[0].posizione.Y + 23);

                    }
                    if (tastiera.IsKeyDown(Keys.Left) && tastiera2.IsKeyUp(Keys.Left))
                    {
                        snake[0].direzione = 4;

                        for (int m = segmenti - 1; m > 0; m--)
                        {
                            snake[m].posizione.X = snake[m - 1].posizione.X;
                            snake[m].posizione.Y = snake[m - 1].posizione.Y;
                        }
                        snake[0].posizione = new Vector2(snake[0].posizione.X - 23, snake[0].posizione.Y);
                    }

                    if (tastiera.IsKeyDown(Keys.Right) && tastiera2.IsKeyUp(Keys.Right))
                    {
                        snake[0].direzione = 2;

                        for (int m = segmenti - 1; m > 0; m--)
                        {
                            snake[m].posizione.X = snake[m - 1].posizione.X;
                            snake[m].posizione.Y = snake[m - 1].posizione.Y;

                        }
                        snake[0].posizione = new Vector2(snake[0].posizione.X + 23, snake[0].posizione.Y);

                    }

                }
                // cosa succede se collidi con i palloncini
                #endregion
                #region palla



                Rectangle rettPalla = new Rectangle((int)palla.posizione.X, (int)palla.posizione.Y,
                palla.texture.Width, palla.texture.Height);

                // Collisions are overlaps of axis-aligned rectangles sized to each texture, placed
                // at the object's top-left position.
                Rectangle rettTesta = new Rectangle((int)snake[0].posizione.X, (int)snake[0].posizione.Y,
                snake[0].texture.Width, snake[0].texture.Height);

                Rectangle rettVerde = new Rectangle((int)verde.posizione.X, (int)verde.posizione.Y,
               verde.texture.Width, verde.texture.Height);

                Rectangle rettBomba = new Rectangle((int)bomba.posizione.X, (int)bomba.posizione.Y,
                           bomba.texture.Width, bomba.texture.Height);

                //metodo che fa sì che se ci colliga lui sparisca e si aggiorni il punteggio incrementando 
                //in maniera wlineare nel tempo la difficoltà
                if (palla.vivo == true)
                {

                    // Eating the ball adds 10 points, shows 8 more segments and shortens the step
                    // interval by 4 ms. It also bumps both counters, so eating a ball while the
                    // green bonus or bomb is showing moves its counter off the multiple and hides
                    // it.
                    if (rettTesta.Intersects(rettPalla))
                    {
                        palla.vivo = false;
                        punteggio += 10;
                        n += 8;
                        interv -= 4;
                        
                        contaVerde++;
                        contaBomba++;
                    }

                }
                else
                {
                    // A ball that is not alive is placed at a uniformly random point in the back
                    // buffer and revived, so a new ball appears on the update after one is eaten.
                    palla.posizione = new Vector2((float)(random.NextDouble() * graphics.PreferredBackBufferWidth),
                                        (float)(random.NextDouble() * graphics.PreferredBackBufferHeight));

                    palla.vivo = true;
                }
                //PALLONCINO(PUNTI BONUS)

                if (contaVerde % 8 == 0)
                {
                    if (verde.vivo == true)
                    {

                        if (rettTesta.Intersects(rettVerde))
                        {
                            verde.vivo = false;
                            punteggio += 30;
                           
                            contaVerde++;

                        }

                    }
                    else
                    {
                        verde.posizione = new Vector2((float)(random.NextDouble() * graphics.PreferredBackBufferWidth),
                                            (float)(random.NextDouble() * graphics.PreferredBackBufferHeight));

                        verde.vivo = true;
                    }


                }
                //BOMBA(I PUNTI DIMINUISCONO)

                if (contaBomba % 10 == 0)
                {
                    // contaBomba starts at 1, so the bomb first appears after 9 blue balls
                    // (counter 10). Hitting it takes away 30 points and moves the counter past the
                    // multiple.
                    if (bomba.vivo == true)
                    {
                        if (rettTesta.Intersects(rettBomba))
                        {
                            bomba.vivo = false;
                            punteggio -= 30;
                            contaBomba++;
                        }
                    }
                    else
                    {
                        bomba.posizione = new Vector2((float)(random.NextDouble() * graphics.PreferredBackBufferWidth),
                                            (float)(random.NextDouble() * graphics.PreferredBackBufferHeight));

                        bomba.vivo = true;
                    }

                }
                // se la tua testa collide con il tuo corpo
                // allora game_over
                
                #endregion
                #region game_over(testa2)
                float aX = snake[0].posizione.X;
                float aY = snake[0].posizione.Y;
                // Self-collision compares exact coordinates, which works because moves happen in
                // whole 23-pixel steps. With n at 50 it checks segments 1 to 49. Once game_over is
                // set, the "|| game_over" keeps this branch entered on later frames, so the A key
                // is still polled.
                for (int i = 1; i < Math.Min(n, segmenti); i++)
                {
                    if (aX == snake[i].posizione.X && aY == snake[i].posizione.Y || game_over)
                    {
                        game_over = true;

                        //se sei game_over puoi ripremere A
                        if (tastiera.IsKeyDown(Keys.A) && tastiera2.IsKeyUp(Keys.A))
                        {
                            // Pressing A restores every counter to its starting value and clears
                            // start, which returns to the title screen. The ball, bonus and bomb
                            // keep their positions and alive flags.
                            game_over = false;
                            punteggio = 0;
                            tempo = 0;
                           n = 50;
                            segmenti = 200;
                            interv = 100;
                            start = false;
                            pausa = false;
                             contaBomba = 1;
                             contaVerde = 1;
                             //rianimo la mia macchinina
                            xSegmento = graphics.GraphicsDevice.Viewport.Width / 2;
                            // The head faces left again, matching the row laid out to its right.
                            snake[0].direzione = 4;
                            for (int i1 = 0; i1 < segmenti; i1++)
                            {

                                // As in LoadContent, the head is re-centred on every pass, giving
                                // segment i the position (720+23*i, 450).
                                snake[0].posizione = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
                                snake[i1].posizione.X = xSegmento;
                                xSegmento += 23;
                                snake[i1].posizione.Y = graphics.GraphicsDevice.Viewport.Height / 2;
                                if (i1 <= n || !start)
                                    snake[i1].vivo = true;
                                else

                                    snake[i1].vivo = false;


                            }

                        }

                    }
                }
                
                #endregion

                // Only the head wraps: leaving past the left edge puts it at x = w. The body
                // follows it through the shifting.
                snake[0].inSchermo(h, w);
            
                // Called only while the game runs, after the game logic.
                base.Update(gameTime);
            }tastiera2 = tastiera;


        }


        protected override void Draw(GameTime gameTime)
        {
            // Cleared every frame; the background sprite drawn next covers it.
            GraphicsDevice.Clear(Color.CornflowerBlue);


            // Every sprite and the score text are drawn inside this single batch, which closes at
            // End.
            spriteBatch.Begin();

            sfondo.disegnatore(spriteBatch);

            // Before Enter, only the background and the title image are drawn.
            if (start == false)
            {

                inizio.disegnatore(spriteBatch);
            }

            else
            {


                // Score text at the top-left corner, drawn after the background so it sits on top.
                spriteBatch.DrawString(font, "punteggio: " + punteggio.ToString(), new Vector2(10, 10), Color.Pink);

                if (game_over == true)
                {

                    over.disegnatore(spriteBatch);
                }
                // Draws the head plus n body segments, and none after game over. The colour is set
                // after drawing, so a segment's first drawn frame uses the default white.
                for (int i = 0; i < segmenti; i++)
                {
                    if (!(game_over == true || i > n))
                        snake[i].disegnatore(spriteBatch);
                    snake[i].colore = Color.Pink;
                }
                // The ball is drawn only while the game is not over.
                if (palla.vivo == true)
                {
                    if (!(game_over == true))
                        palla.disegnatore(spriteBatch);


                    // A ball that landed within 10 pixels of the left or top edge, or beyond 1390
                    // or 890, is marked dead. Update then moves it to a new random spot.
                    if (palla.posizione.X < 10 || palla.posizione.X > 1390 || palla.posizione.Y < 10 || palla.posizione.Y > 890)
                    {
                        palla.vivo = false;
                        palla.disegnatore(spriteBatch);
                    }
                }


            }

            // The bonus and bomb are drawn whenever their counters match, whatever their alive
            // flag, including on the title screen.
            if (contaVerde % 8 == 0)
            {
                verde.disegnatore(spriteBatch);
            }

            if (contaBomba % 10 == 0)
            {
                bomba.disegnatore(spriteBatch);
            }

            
            spriteBatch.End();


            // Called after the sprite batch has ended, once this frame's own drawing is finished.
            base.Draw(gameTime);
        }
    }
}
