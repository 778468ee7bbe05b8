/*
 * Runs one avatar in a hot-dog eating contest. It holds the avatar's renderer, four preset
 * animations, per-bone matrices, a mouth expression and the contest counters. Each frame, Update
 * reads the gamepad, rebuilds the world matrix from PRS, plays the animation picked by
 * CurrentAnimation into BonesToDraw, and then turns those bones into world space, where they place
 * the hot dog, the crumbs and the eaten-count billboard. Human button presses and AI countdowns
 * both feed the same three-entry interval history in Ticks, which sets AnimationSpeed. In water
 * mode, alternating trigger pulls or an AI timer move a shared water jug toward the avatar, and
 * reaching it ends water mode for this player.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace AvatarHotDog
{
    public class AvatarPlayer
    {
        /// <summary>
        /// Picks which animation Update advances. Only Eating reads input, counts hot dogs and runs
        /// the water game; Celebrate and Sad just loop at real elapsed time.
        /// </summary>
        public enum AimationState
        {
            Celebrate,
            Sad,
            Eating,
        }
        public AimationState CurrentAnimation = AimationState.Eating;
        public AvatarRenderer Renderer;
        public AvatarDescription Discription;
        /// <summary>
        /// Each constructor builds these once and TotallyResetPlayer rewinds them. The Eating slot
        /// plays the yawn preset and WaterDoing plays the clap preset.
        /// </summary>
        public AvatarAnimation Celebrate;
        public AvatarAnimation Sad;
        public AvatarAnimation Eating;
        public AvatarAnimation WaterDoing;

        /// <summary>
        /// LoadAvatar fills this with every bone index from 0 to BoneCount-1, so each loop over
        /// TopBones copies the whole skeleton.
        /// </summary>
        public List<int> TopBones = new List<int>();
        /// <summary>
        /// Holds the bones under either upper leg, found by FindInfluencedBones.
        /// </summary>
        public List<int> BottomBones = new List<int>();
        public int NumberHotDogsEaten = 0;
        public int Difficulty = 0;
        /// <summary>
        /// Holds one world-space matrix per bone, refreshed by BonesToWorldSpace. Entries 19, 48
        /// and 68 place the count billboard, the hot dog and the crumbs.
        /// </summary>
        private List<Matrix> BonesTransformedToWorldSpace = new List<Matrix>();
        /// <summary>
        /// Holds the local bone transforms of whichever animation is playing, indexed by bone and
        /// passed to Renderer.Draw.
        /// </summary>
        public List<Matrix> BonesToDraw = new List<Matrix>();
        public bool AI = false;
        
        
        
        //Expression Stuff
        private AvatarExpression OpenMouth;
        private AvatarExpression ClosedMouth;
        /// <summary>
        /// Flipped between ClosedMouth and OpenMouth by UpdateExpression, using
        /// AvatarExpressionCount as a frame countdown.
        /// </summary>
        private AvatarExpression ActiveExpression;
        private int AvatarExpressionCount;
        public Matrix World;
        //PRS
        public PosRoScale PRS;
        //Game Pad
        public PlayerIndex playerIndex;
        /// <summary>
        /// GS is this frame's pad state and LGS is last frame's; CheckInput compares the two to
        /// spot a fresh press.
        /// </summary>
        public GamePadState GS;
        public GamePadState LGS;


        //Eating

        private List<long> Ticks;
        /// <summary>
        /// Holds the mean of the three intervals in Ticks, in TimeSpan ticks (100 ns units).
        /// </summary>
        private long TickAverage = 100000;
        /// <summary>
        /// Holds the ticks elapsed since the last counted press or timeout; it is recorded into
        /// Ticks and then zeroed.
        /// </summary>
        private long LastPressed = 0;
        /// <summary>
        /// Sets how many ticks the eating and water animations advance per Update call, whatever
        /// the real frame time. It starts at 0, so the eating pose stays still until the first
        /// press.
        /// </summary>
        private long AnimationSpeed = 0;
        private long TopAnimationSpeed = 2000000;
        /// <summary>
        /// When TickAverage equals this value the formula gives exactly TopAnimationSpeed, 2000000
        /// ticks (0.2 s) of animation per frame.
        /// </summary>
        private long FastestTimeEver = 1666666;
        /// <summary>
        /// Counts frames until the next simulated press in UpdateAIEatingHotDogs.
        /// </summary>
        private int AITickCount = 30;
        private Random Rand = new Random();

        
        //hot dog 
        Vector3 HotDogRotation = new Vector3(-3.30932f, 0.6f, 3.86728f);
        Vector3 HotDogPosition = new Vector3(-0.0212690f, 0.050000f, 0.055650f);
        float HotDogScale = 0.0049997f;
        /// <summary>
        /// Cleared at the start of each Update and set only when the eating average grows too slow.
        /// </summary>
        public bool Slowly = false;
        /// <summary>
        /// True during the early part of each eating loop. Its switch back to false is what counts
        /// one hot dog.
        /// </summary>
        private bool ShowHotDog = false;
        /// <summary>
        /// Records which trigger was last counted in the water game, so pulls must alternate.
        /// </summary>
        private bool LeftTriggerLast = true;
        public bool WonWater = false;


        private BalloonRace.BillBoardImage HotDogsEatenImage;
        private int StunCount = 0;
        private bool Blink = false;
        /// <summary>
        /// Draw3D hides the avatar while this is 20 or more, which makes a stunned avatar flash.
        /// </summary>
        private int BlinkCount = 0;
        private int AIWaterCount = 0;
        /// <summary>
        /// AIDipCount times how long the AI keeps its current AIDipAmount, which flips between 2
        /// and -2.
        /// </summary>
        private int AIDipCount = 0;
        private int AIDipAmount = 2;

        /// <summary>
        /// Loads a randomly generated avatar instead of a supplied description.
        /// </summary>
        public AvatarPlayer(PlayerIndex player)
        {
            World = Matrix.Identity;
            PRS.Rotation = Vector3.Zero;
            //Make enw animations and load player
            Celebrate = new AvatarAnimation(AvatarAnimationPreset.Celebrate);
            Sad = new AvatarAnimation(AvatarAnimationPreset.MaleCry);
            Eating = new AvatarAnimation(AvatarAnimationPreset.MaleYawn);
            WaterDoing = new AvatarAnimation(AvatarAnimationPreset.Clap);
            LoadAvatar(AvatarDescription.CreateRandom());
            playerIndex = player;
        }

        /// <summary>
        /// this.PRS is set before LoadAvatar because LoadAvatar creates the billboard at
        /// PRS.Position.
        /// </summary>
        public AvatarPlayer(PlayerIndex player,PosRoScale PRS, AvatarDescription discription)
        {
            //player profile
            this.PRS = PRS;
            World = Matrix.Identity;
            //make new animations and load player
            Celebrate = new AvatarAnimation(AvatarAnimationPreset.Celebrate);
            Sad = new AvatarAnimation(AvatarAnimationPreset.MaleCry);
            Eating = new AvatarAnimation(AvatarAnimationPreset.MaleYawn);
            WaterDoing = new AvatarAnimation(AvatarAnimationPreset.Clap);
            LoadAvatar(discription);
            playerIndex = player;
        }
        /// <summary>
        /// Sets AI, so the eating and water updates run on timers, with Difficulty choosing the
        /// pace through DetermineAIAbility.
        /// </summary>
        public AvatarPlayer(PlayerIndex player, PosRoScale PRS, AvatarDescription discription,int Difficulty)
        {
            AI = true;
            this.PRS = PRS;
            this.Difficulty = Difficulty;
            World = Matrix.Identity;
            //make new animations and load player
            Celebrate = new AvatarAnimation(AvatarAnimationPreset.Celebrate);
            Sad = new AvatarAnimation(AvatarAnimationPreset.MaleCry);
            Eating = new AvatarAnimation(AvatarAnimationPreset.MaleYawn);
            WaterDoing = new AvatarAnimation(AvatarAnimationPreset.Clap);
            LoadAvatar(discription);
            playerIndex = player;
        }
     
        #region Loading / Resetting
        /// <summary>
        /// Reuses the existing animation objects rewound to zero and swaps in a new renderer. The
        /// bone lists and billboard built by LoadAvatar in the constructor are kept as they are.
        /// </summary>
        public void TotallyResetPlayer(PlayerIndex Index, AvatarDescription discription)
        {
            playerIndex = Index;
            AI = false;
            //make new animations and load player
            Discription = discription;
            Renderer = new AvatarRenderer(Discription, true);
            Celebrate.CurrentPosition = TimeSpan.Zero;
            Eating.CurrentPosition =TimeSpan.Zero;
            WaterDoing.CurrentPosition = TimeSpan.Zero;
            Sad.CurrentPosition =TimeSpan.Zero;
            CurrentAnimation = AimationState.Eating;
            ResetPlayer();
        }
        /// <summary>
        /// Same as the other overload but turns the player into an AI at difficulty Level.
        /// </summary>
        public void TotallyResetPlayer(PlayerIndex Index, AvatarDescription discription,int Level)
        {
            playerIndex = Index;
            AI = true;
            //make new animations and load player
            Discription = discription;
            Renderer = new AvatarRenderer(Discription, true);
            Difficulty = Level;
            Celebrate.CurrentPosition = TimeSpan.Zero;
            Eating.CurrentPosition = TimeSpan.Zero;
            WaterDoing.CurrentPosition = TimeSpan.Zero;
            Sad.CurrentPosition = TimeSpan.Zero;
            CurrentAnimation = AimationState.Eating;
            ResetPlayer();
        }
        /// <summary>
        /// Loadas the avatar. Should be called last in the constructor.
        /// </summary>
        public void LoadAvatar(AvatarDescription discription)
        {
            //pass in description to renderer.
            Discription = discription;
            // A new renderer starts unloaded, and Update skips all animation work until IsLoaded
            // is true.
            Renderer = new AvatarRenderer(Discription, true);
            //reset the matrix bone lists as we are loading a new avatar.
            BonesToDraw.Clear();
            TopBones.Clear();
            BottomBones.Clear();
            BonesTransformedToWorldSpace.Clear();

            //Reload all Bones
            for (int i = 0; i < AvatarRenderer.BoneCount; i++)
            {
                // Identity placeholders size each list to BoneCount, so the indexed writes in the
                // animation loops and BonesToWorldSpace stay in range.
                BonesTransformedToWorldSpace.Add(Matrix.Identity);
                BonesToDraw.Add(Matrix.Identity);
                TopBones.Add(i);

            }
            //Generate lists of botton and top bones for drawing and animation
            BottomBones = FindInfluencedBones(AvatarBone.LegLeftUpper, Renderer.ParentBones);
            BottomBones.AddRange(FindInfluencedBones(AvatarBone.LegRightUpper, Renderer.ParentBones));

            LoadExpressions();
            // The billboard starts at PRS.Position; Update moves it above bone 19 every frame.
            HotDogsEatenImage=new BalloonRace.BillBoardImage(PRS.Position, ref GlobalModelLibrary.NumberHotDogsEatenImage);

            //Reset game data
            ResetPlayer();
            UpdateWorldTransforms();
        }

        #endregion

        /// <summary>
        /// Call this once per frame only. A second call would copy the current state into LGS and
        /// CheckInput would miss the press.
        /// </summary>
        public void UpdateInput()
        {
            LGS = GS;
            GS = GamePad.GetState(playerIndex);
        }

        /// <summary>
        /// Plays the clap animation at real elapsed time and overwrites every bone in BonesToDraw.
        /// When called from UpdateEatingHotDogs, it replaces the eating pose already copied this
        /// frame.
        /// </summary>
        public void UpdateIdleTransforms(GameTime gameTime)
        {
            if (Renderer.IsLoaded)
            {
                WaterDoing.Update(gameTime.ElapsedGameTime, true);

                for (int i = 0; i < TopBones.Count; i++)
                {
                    BonesToDraw[TopBones[i]] = WaterDoing.BoneTransforms[TopBones[i]];
                }

                BonesToWorldSpace(Renderer, BonesToDraw, BonesTransformedToWorldSpace);
            }
            UpdateWorldTransforms();
        }
        /// <summary>
        /// In XNA's row-vector order the scale applies first, then the X, Y and Z rotations, then
        /// the translation.
        /// </summary>
        public void UpdateWorldTransforms()
        {
            World = Matrix.CreateScale(PRS.Scale) * Matrix.CreateRotationX(PRS.Rotation.X) * Matrix.CreateRotationY(PRS.Rotation.Y) * Matrix.CreateRotationZ(PRS.Rotation.Z) * Matrix.CreateTranslation(PRS.Position);

            if (Renderer.IsLoaded)
            {

                Renderer.World = World;
            }
        }

        /// <summary>
        /// This is the per-frame entry point. ActiveButton is the button that counts as a bite,
        /// Paused freezes the eating branch, and WaterMode swaps eating for the jug game.
        /// </summary>
        public void Update(GameTime gameTime, Buttons ActiveButton,bool Paused,bool WaterMode)
        {
            UpdateInput();
            Slowly = false;
            // Rebuilt every frame so edits to PRS, for example from PositionRotate, show up at
            // once.
            World = Matrix.CreateScale(PRS.Scale) * Matrix.CreateRotationX(PRS.Rotation.X) * Matrix.CreateRotationY(PRS.Rotation.Y) * Matrix.CreateRotationZ(PRS.Rotation.Z) * Matrix.CreateTranslation(PRS.Position);

            if (Renderer.IsLoaded)//if avatar has been downloaded
            {
                Renderer.World = World;

                #region Avatar Animations

                switch (CurrentAnimation)
                {
                    case AimationState.Celebrate:
                        #region Celebrate
                        {
                            // Celebrate and Sad advance by the real frame time, unlike eating,
                            // which advances by AnimationSpeed.
                            Celebrate.Update(gameTime.ElapsedGameTime, true);

                            for (int i = 0; i < TopBones.Count; i++)
                            {
                                BonesToDraw[TopBones[i]] = Celebrate.BoneTransforms[TopBones[i]];
                            }
                            break;
                        }
                        #endregion
                    case AimationState.Sad:
                        #region Sad
                        {
                            Sad.Update(gameTime.ElapsedGameTime, true);

                            for (int i = 0; i < TopBones.Count; i++)
                            {
                                BonesToDraw[TopBones[i]] = Sad.BoneTransforms[TopBones[i]];
                            }
                            break;
                        }
                        #endregion
                    case AimationState.Eating:
                        #region Eating
                        {
                            // While paused no animation advances, but the bones are still
                            // converted to world space below.
                            if (!Paused)
                            {
                                if (WaterMode)
                                {
                                    ShowHotDog = false;
                                    // Advancing by AnimationSpeed rather than the frame time ties
                                    // the clap pace to how fast the trigger pulls come.
                                    WaterDoing.Update(new TimeSpan(AnimationSpeed), true);

                                    for (int i = 0; i < TopBones.Count; i++)
                                    {
                                        BonesToDraw[TopBones[i]] = WaterDoing.BoneTransforms[TopBones[i]];
                                    }
                                    if (!AI)
                                    {
                                        UpdateWaterGame(gameTime);
                                    }
                                    else
                                    {
                                        UpdateWaterGameAI(gameTime);
                                    }
                                }
                                else
                                {
                                    UpdateExpression();
                                    Eating.Update(new TimeSpan(AnimationSpeed), true);

                                    // The hot dog shows until the loop passes Length/2.2, about
                                    // 45% of it; for a 10 s loop that is about 4.55 s. The first
                                    // frame past that point with ShowHotDog still set counts one
                                    // hot dog, and when the loop wraps the hot dog shows again.
                                    if (Eating.CurrentPosition.Ticks < Eating.Length.Ticks / 2.2)//swap early
                                    {
                                        ShowHotDog = true;
                                    }
                                    else if (ShowHotDog)
                                    {
                                        NumberHotDogsEaten++;
                                        GlobalSoundManager.AteHotDog.Play(0.6f, 0, 0);
                                        // Bone 68's position comes from the previous frame's
                                        // world-space pass, since this frame's pass runs after the
                                        // switch.
                                        Game1.GameHelper.fallingCrumbs.AddCrumbs(MainGame.GameCamera, this.BonesTransformedToWorldSpace[68].Translation);
                                        ShowHotDog = false;
                                    }
                                    for (int i = 0; i < TopBones.Count; i++)
                                    {
                                        BonesToDraw[TopBones[i]] = Eating.BoneTransforms[TopBones[i]];
                                    }
                                    // Input is handled after the pose is copied, so any new
                                    // AnimationSpeed takes effect on the next frame.
                                    if (!AI)
                                    {
                                        UpdateEatingHotDogs(gameTime, ActiveButton);
                                    }
                                    else
                                    {
                                        UpdateAIEatingHotDogs(gameTime);
                                    }
                                }
                            }

                            break;
                        }
                        #endregion
                }
                #endregion
                BonesToWorldSpace(Renderer, BonesToDraw, BonesTransformedToWorldSpace);
                // Floats the count half of bone 19's Up vector above that bone.
                HotDogsEatenImage.Update(MainGame.GameCamera, BonesTransformedToWorldSpace[19].Translation + BonesTransformedToWorldSpace[19].Up / 2);
                // Runs last so that a stun overrides whatever AnimationSpeed was set this frame.
                UpdateStun();    
            }

        }
        /// <summary>
        /// Zeroes the count and WonWater and seeds Ticks with three 1000000-tick (0.1 s) intervals.
        /// AnimationSpeed, LastPressed and StunCount keep their values.
        /// </summary>
        public void ResetPlayer()
        {
            NumberHotDogsEaten = 0;
            WonWater = false;
            Ticks = new List<long>();
            for (int i = 0; i < 3; i++)
            {
                Ticks.Add(1000000);
            }
        }

        public void UpdateEatingHotDogs(GameTime gameTime, Buttons ActiveButton)
        {
            
            if (CheckInput(ActiveButton))
            {

                //See if we have pressed the button
                Ticks.Insert(0, LastPressed);
                // Inserting at 0 and then removing index 3 drops the oldest interval, so Ticks
                // keeps the last three. This only works while Ticks holds three items beforehand,
                // as ResetPlayer sets up.
                Ticks.RemoveAt(3);
                LastPressed = 0;
                // The mean of the last three intervals. After a reset (three entries of 1000000)
                // and a press at LastPressed 400000, it gives 2400000 / 3 = 800000.
                TickAverage = (Ticks[0] + Ticks[1] + Ticks[2]) / 3;
                // Speed scales inversely with the press interval. With TickAverage 800000:
                // 2000000 * (1666666 / 800000) ≈ 4166665 ticks of animation per frame. A
                // TickAverage of zero gives an infinite float, so the cast result is undefined.
                AnimationSpeed = (long)(TopAnimationSpeed * ((float)FastestTimeEver / TickAverage));
            }
            else if (LastPressed > 6000000)
            {
                // A gap of over 6000000 ticks (0.6 s) with no press is recorded as an interval,
                // and the speed is cut to a tenth. Three such gaps give an average of 6000000, so
                // 2000000*1666666/6000000 ≈ 555555, then /10 ≈ 55555.
                Ticks.Insert(0, LastPressed);
                Ticks.RemoveAt(3);
                LastPressed = 0;
                TickAverage = (Ticks[0] + Ticks[1] + Ticks[2]) / 3;
                AnimationSpeed = (long)(TopAnimationSpeed * ((float)FastestTimeEver / TickAverage))/10;
            }
            // An average above 5900000 (0.59 s) can be reached only once long gaps fill Ticks. It
            // then switches to the idle clap pose and sets Slowly.
            if (TickAverage > 5900000)
            {
                
                UpdateIdleTransforms(gameTime);
                Slowly = true;
            }
            // Added after the checks, so an interval recorded this frame doesn't include this
            // frame's time.
            LastPressed += gameTime.ElapsedGameTime.Ticks;
        }
        /// <summary>
        /// Presses once every DetermineAIAbility()+1 frames. At difficulty 8 that is every 8
        /// frames; at 166666 ticks per frame this records about 1333333 and, once Ticks fills, a
        /// speed near 2000000*1666666/1333333 ≈ 2500000. There is no slow-pose check for the AI.
        /// </summary>
        public void UpdateAIEatingHotDogs(GameTime gameTime)
        {
            AITickCount--;
            if (AITickCount < 0)
            {
                //See if we have pressed the button
                AITickCount = DetermineAIAbility();
                Ticks.Insert(0, LastPressed);
                Ticks.RemoveAt(3);
                LastPressed = 0;
                TickAverage = (Ticks[0] + Ticks[1] + Ticks[2]) / 3;
                AnimationSpeed = (long)(TopAnimationSpeed * ((float)FastestTimeEver / TickAverage));
            }

            LastPressed += gameTime.ElapsedGameTime.Ticks;
        }
        /// <summary>
        /// Maps difficulty to frames between AI presses, where fewer frames means faster. Levels 0
        /// to 8 run from 40 down to 7, and any other value gives 20.
        /// </summary>
        public int DetermineAIAbility()
        {
            switch (Difficulty)
            {
                #region Difficulty Levels
                case 0:

                    {
                        return 40;
                    }
                case 1:

                    {
                        return 25;
                    }
                case 2:

                    {
                        return 16;
                    }
                case 3:

                    {
                        return 15;
                    }
                case 4:

                    {
                        return 12;
                    }
                case 5:

                    {
                        return 10;
                    }
                case 6:

                    {
                        return 9;
                    }
                case 7:

                    {
                        return 8;
                    }
                case 8:

                    {
                        return 7;
                    }
                default:
                    {
                        return 20;
                    }
                #endregion
            }
        }

        /// <summary>
        /// True only on the frame the button goes down, so holding it counts once. It relies on
        /// UpdateInput having run this frame.
        /// </summary>
        public bool CheckInput(Buttons butt)
        {
            return (GS.IsButtonDown(butt) && LGS.IsButtonUp(butt));
        }

        /// <summary>
        /// During a stun BlinkCount cycles from 40 down to 0, so the avatar is hidden for 21 of
        /// each 41 frames. Outside a stun it stays 0 and the avatar is drawn.
        /// </summary>
        public void Draw3D(AvatarCamera Camera)
        {
            Renderer.View = Camera.View;
            Renderer.Projection = Camera.Projection;
            if (Renderer != null)
            {
                if (BlinkCount < 20)
                {
                    Renderer.Draw(BonesToDraw, ActiveExpression);
                }
            }

            if (ShowHotDog)
            {

                DrawHotdog(Camera);
            }
        }
        public void Draw2D(ref SpriteBatch Sprite)
        {
            HotDogsEatenImage.Draw(ref Sprite, ref GlobalModelLibrary.Font,ref NumberHotDogsEaten);
        }
        #region Eating
        /// <summary>
        /// Builds the hot dog's local transform and multiplies it by bone 48's world matrix, so the
        /// model follows that bone. Lighting and the camera matrices are set on every mesh effect
        /// on each draw.
        /// </summary>
        public void DrawHotdog(AvatarCamera Camera)
        {
            Matrix World = Matrix.CreateScale(HotDogScale) * Matrix.CreateRotationX(HotDogRotation.X) * Matrix.CreateRotationY(HotDogRotation.Y) * Matrix.CreateRotationZ(HotDogRotation.Z) * Matrix.CreateTranslation(HotDogPosition);
            
            foreach (ModelMesh mesh in GlobalModelLibrary.HotDog.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();

                    effect.World = World * this.BonesTransformedToWorldSpace[48];
                    effect.View =Camera.View;
                    effect.Projection = Camera.Projection;
                }
                mesh.Draw();
            }
            
        }
     
        #endregion
        #region CreateExpressions
        /// <summary>
        /// Builds two fixed expressions from raw enum values and starts closed, with the countdown
        /// at 20.
        /// </summary>
        private void LoadExpressions()
        {
            OpenMouth = new AvatarExpression();
            OpenMouth.Mouth = (AvatarMouth)7;
            OpenMouth.LeftEye = (AvatarEye)6;
            OpenMouth.RightEye = (AvatarEye)6;

            ClosedMouth = new AvatarExpression();
            ClosedMouth.Mouth = (AvatarMouth)2;
            ClosedMouth.LeftEye = (AvatarEye)13;
            ClosedMouth.RightEye = (AvatarEye)13;


            AvatarExpressionCount = 20;
            ActiveExpression = ClosedMouth;
        }
        /// <summary>
        /// Decrements once per eating frame. The mouth opens when the count hits 10 and closes when
        /// it drops below 0 and resets to 20, giving a 21-frame cycle that is open for 11 frames,
        /// whatever AnimationSpeed is.
        /// </summary>
        private void UpdateExpression()
        {
            AvatarExpressionCount--;
            if (AvatarExpressionCount == 10)
            {
                ActiveExpression = OpenMouth;
            }
            if (AvatarExpressionCount < 0)
            {
                AvatarExpressionCount = 20;
                ActiveExpression = ClosedMouth;
            }
        }
        #endregion

        #region Water

        /// <summary>
        /// Counts a pull only when it alternates with the previous trigger. LeftTriggerLast starts
        /// true, so the first counted pull must be the right trigger. Here the speed is divided by
        /// 3, and LastPressed grows before the checks, unlike eating.
        /// </summary>
        private void UpdateWaterGame(GameTime gameTime)
        {
            LastPressed += gameTime.ElapsedGameTime.Ticks;
            if (CheckInput(Buttons.LeftTrigger))
            {
                if (LeftTriggerLast == false)
                {
                    MoveJugCloserToPlayer();
                    Ticks.Insert(0, LastPressed);
                    Ticks.RemoveAt(3);
                    LastPressed = 0;
                    TickAverage = (Ticks[0] + Ticks[1] + Ticks[2]) / 3;
                    AnimationSpeed = (long)(TopAnimationSpeed * ((float)FastestTimeEver / TickAverage)) / 3;
                }
                LeftTriggerLast = true;
            }
            if (CheckInput(Buttons.RightTrigger))
            {
                if (LeftTriggerLast == true)
                {
                    MoveJugCloserToPlayer();
                    Ticks.Insert(0, LastPressed);
                    Ticks.RemoveAt(3);
                    LastPressed = 0;
                    TickAverage = (Ticks[0] + Ticks[1] + Ticks[2]) / 3;
                    AnimationSpeed = (long)(TopAnimationSpeed * ((float)FastestTimeEver / TickAverage)) / 3;
                }
                LeftTriggerLast = false;
            }
            // A gap of over 0.6 s with no pull is recorded, and the speed drops to a fifth of the
            // formula's value.
            if (LastPressed > 6000000)
            {

                Ticks.Insert(0, LastPressed);
                Ticks.RemoveAt(3);
                LastPressed = 0;
                TickAverage = (Ticks[0] + Ticks[1] + Ticks[2]) / 3;
                AnimationSpeed = (long)(TopAnimationSpeed * ((float)FastestTimeEver / TickAverage)) / 5;
                
            }
        }

        /// <summary>
        /// Passes Update2dPos a step of length 1/25 pointing from the jug to the avatar. Once their
        /// XZ distance falls under 1.25, it sets WonWater and asks the active game to leave water
        /// mode for this player.
        /// </summary>
        private void MoveJugCloserToPlayer()
        {


            Game1.GameHelper.WaterJug.Update2dPos(Vector3.Normalize(this.Renderer.World.Translation - Game1.GameHelper.WaterJug.Position) / 25);
            float Distance = Vector2.Distance(new Vector2(this.Renderer.World.Translation.X, this.Renderer.World.Translation.Z),
                new Vector2(Game1.GameHelper.WaterJug.Position.X, Game1.GameHelper.WaterJug.Position.Z));

            if (Distance < 1.25f)
            {
                WonWater = true;
                MainGame.CurrentSession.ActiveGame.SwitchOutOfWaterMode(playerIndex);
            }
        }

        #endregion

        #region Abilities
        /// <summary>
        /// Begins a stun of 200 frames, counted down by UpdateStun.
        /// </summary>
        public void Stun()
        {
            StunCount = 200;
        }

        /// <summary>
        /// Runs for 201 frames after Stun, from 200 down to 0, forcing AnimationSpeed to 100 ticks,
        /// which nearly freezes the animation. After the stun, the speed stays at 100 until the
        /// next press or timeout recalculates it.
        /// </summary>
        void UpdateStun()
        {
            if (StunCount > -1)
            {
                StunCount--;
                BlinkCount--;
                if (BlinkCount < 0)
                {
                    BlinkCount = 40;
                }
                AnimationSpeed = 100;
            }
            else
            {
                BlinkCount = 0;
            }
        }
        #endregion

        #region AI
        /// <summary>
        /// AIDipCount and AIWaterCount start at 0, so the first call flips AIDipAmount to -2 and
        /// pulls at once. Unlike the human water game, the speed is not divided here.
        /// </summary>
        private void UpdateWaterGameAI(GameTime gameTime)
        {
            AIDipCount--;
            if (AIDipCount < 0)
            {
                AIDipAmount *= -1;
                AIDipCount = Rand.Next(50, 200);
            }
            AIWaterCount--;
            if (AIWaterCount < 0)
            {
                
                // The AI pulls every DetermineAIAbility()+AIDipAmount frames, the dip flipping
                // between 2 and -2 every 50..199 frames, so a higher difficulty pulls more often.
                // AITickCount is also reset here, which affects eating later.
                AIWaterCount = DetermineAIAbility()+AIDipAmount;
                MoveJugCloserToPlayer();
                AITickCount = DetermineAIAbility() + AIDipAmount;
                //See if we have pressed the button
                Ticks.Insert(0, LastPressed);
                Ticks.RemoveAt(3);
                LastPressed = 0;
                TickAverage = (Ticks[0] + Ticks[1] + Ticks[2]) / 3;
                AnimationSpeed = (long)(TopAnimationSpeed * ((float)FastestTimeEver / TickAverage));
            }
            LastPressed += gameTime.ElapsedGameTime.Ticks;
        }
        #endregion

        /// <summary>
        /// Utilty method that adds to the position rorataion and scale in PRS with a gamepad
        /// </summary>
        /// <param name="PRS"></param>
        public void PositionRotate(ref PosRoScale PRS)
        {
            //Check movement
            PRS.Position.X += Game1.GameHelper.GS.ThumbSticks.Left.X / 10;

            // Reads Game1.GameHelper.GS rather than this player's GS and changes only the
            // PosRoScale passed by ref. Each call moves X and Z by a tenth of the stick deflection
            // and moves Y by 0.05 while the trigger or shoulder is held.
            if (Game1.GameHelper.GS.Triggers.Left > 0)
            {
                PRS.Position.Y += 0.05f;
            }
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.LeftShoulder))
            {
                PRS.Position.Y -= 0.05f;
            }
            PRS.Position.Z += Game1.GameHelper.GS.ThumbSticks.Left.Y / 10;

            //Check Rotation
            PRS.Rotation.X += Game1.GameHelper.GS.ThumbSticks.Right.X / 10;

            // The right stick and the right trigger or shoulder change the rotation angles in the
            // same way as the position above.
            if (Game1.GameHelper.GS.Triggers.Right > 0)
            {
                PRS.Rotation.Y += 0.05f;
            }
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.RightShoulder))
            {
                PRS.Rotation.Y -= 0.05f;
            }
            PRS.Rotation.Z += Game1.GameHelper.GS.ThumbSticks.Right.Y / 10;

            //Check Scale
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.Y))
            {
                // Scale changes by 0.001 per call while Y or A is held.
                PRS.Scale += 0.001f;
            }
            if (Game1.GameHelper.GS.IsButtonDown(Buttons.A))
            {
                PRS.Scale -= 0.001f;
            }

        }
        /// <summary>
        /// Each bone's world matrix is its animated local transform times its bind pose times its
        /// parent's world matrix, or times renderer.World for a root bone. The parent's entry is
        /// read from the same list during this pass, so the loop relies on every parent index being
        /// lower than its child's.
        /// </summary>
        private static void BonesToWorldSpace(AvatarRenderer renderer,List<Matrix> TransformsToUpdate,List<Matrix> boneToUpdate)
        {
            //Invaluable values!
            IList<Matrix> bindPose = renderer.BindPose;
            IList<int> parentBones = renderer.ParentBones;

            for (int i = 0; i < AvatarRenderer.BoneCount; i++)
            {
                Matrix parent = (parentBones[i] != -1) ? boneToUpdate[parentBones[i]] : renderer.World;

                boneToUpdate[i] = TransformsToUpdate[i] * bindPose[i] * parent;
            }
        }

        /// <summary>
        /// Starts from avatarBone and makes one forward pass, adding each later bone whose parent
        /// is already collected. With root 5, bone 6 (parent 5) and bone 7 (parent 6) join, while
        /// bone 8 (parent 2) does not. It relies on the same parent-before-child index order.
        /// </summary>
        private List<int> FindInfluencedBones(AvatarBone avatarBone, ReadOnlyCollection<int> parentBones)
        {
            List<int> InfluenceBones = new List<int>();
            
            //The first bone in the list is the root bone.
            InfluenceBones.Add((int)avatarBone);
            //start at the root bone ID + 1, and see if boes active bone is believen in the lis
            for (int i = InfluenceBones[0] + 1; i < parentBones.Count; i++)//stop at last bone
            {
                if (InfluenceBones.Contains(parentBones[i]))
                {
                    InfluenceBones.Add(i);//if it does contain the currently active bone
                }
            }

            return InfluenceBones;
        }
    }
}
