using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Chalked
{
    /// <summary>
    /// Reads controller input
    /// </summary>
    public class ControlReader
    {

        GamePadState gamePadListener;

        /// <summary>
        /// detertmines which player gets control based on their PlayerIndex. 0 is Player One,1 is Player Two,2 is Player Three, 3 is Player Four.
        /// </summary>
        public PlayerIndex playerIndex;

        /// <summary>
        /// determines if the active controller is malfunctioning
        /// </summary>
        public bool errorFoundWithController;

        /// <summary>
        /// determines if the first controller has been found
        /// </summary>
        public bool foundPlayerIdx;

        /// <summary>
        /// Returns Player Number, zero means no controller has been pressed
        /// </summary>
        public int playerIdx;



        /// <summary>
        /// float value set to a value between -1.0 and 1.0 by the left thumbstick based on X (mostly horizontal).
        /// </summary>
        public float thumbLeftX;

        /// <summary>
        /// float value set to a value between -1.0 and 1.0 by the left thumbstick based on Y (mostly vertical).
        /// </summary>
        public float thumbLeftY;

        /// <summary>
        /// Value of 0 means the thumbstick is not up, a value of 1 means the stick is up (must be in a relaxed state before activating it again), a value of 2, and above, means an action has occured 
        /// with the thumbstick going upwards, but will stay in a loop until the thumbstick is put back into a neutral position, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int thumbLeftAsButtonUp;

        /// <summary>
        /// Value of 0 means the thumbstick is not down, a value of 1 means the stick is down (must be in a relaxed state before activating it again), a value of 2, and above, means an action has occured 
        /// with the thumbstick going down, but will stay in a loop until the thumbstick is put back into a neutral position, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int thumbLeftAsButtonDown;

        /// <summary>
        /// Value of 0 means the thumbstick is not left, a value of 1 means the stick is left (must be in a relaxed state before activating it again), a value of 2, and above, means an action has occured. 
        /// with the thumbstick going left, but will stay in a loop until the thumbstick is put back into a neutral position, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int thumbLeftAsButtonLeft;

        /// <summary>
        /// Value of 0 means the thumbstick is not right, a value of 1 means the stick is right (must be in a relaxed state before activating it again), a value of 2, and above, means an action has occured 
        /// with the thumbstick going right, but will stay in a loop until the thumbstick is put back into a neutral position, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int thumbLeftAsButtonRight;

        /// <summary>
        /// Value of 0 means the thumbstick is not pressed, a value of 1 means the thumbstick button is pressed (must be in a relaxed state before activating it again), a value of 2, and above, means an action has occured 
        /// with the thumbstick being pressed, but will stay in a loop until the thumbstick is put back into a relaxed position, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int thumbLeftPressed;



        /// <summary>
        /// float value set to a value between -1.0 and 1.0 by the right thumbstick based on X (mostly horizontal).
        /// </summary>
        public float thumbRightX;

        /// <summary>
        /// float value set to a value between -1.0 and 1.0 by the right thumbstick based on Y (mostly vertical).
        /// </summary>
        public float thumbRightY;

        /// <summary>
        /// Value of 0 means the thumbstick is not pressed, a value of 1 means the thumbstick button is pressed (must be in a relaxed state before activating it again), a value of 2, and above, means an action has occured 
        /// with the thumbstick being pressed, but will stay in a loop until the thumbstick is put back into a relaxed position, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int thumbRightPressed;

        /// <summary>
        /// The value thumbsticks must be greater or lower than in order to register as pressed.
        /// </summary>
        public float thumbStickRange;

        /// <summary>
        /// string is set to either of these based on the directional pad status: unknown, centered, up, down, left, right, up + left, up + right, down + left, down + right.
        /// </summary>
        public String dPad;

        /// <summary>
        /// Value of 0 means the directional pad is not up, a value of 1 means the directional pad is up (must be in a relaxed state before activating it again), a value of 2, and above, means an action has occured 
        /// with the directional pad going upwards, but will stay in a loop until the directional pad back into a neutral position, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int dPadAsButtonUp;

        /// <summary>
        /// Value of 0 means the directional pad is not down, a value of 1 means the directional pad is down (must be in a relaxed state before activating it again), a value of 2, and above, means an action has occured 
        /// with the directional pad going downwards, but will stay in a loop until the directional pad back into a neutral position, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int dPadAsButtonDown;

        /// <summary>
        /// Value of 0 means the directional pad is not left, a value of 1 means the directional pad is left (must be in a relaxed state before activating it again), a value of 2, and above, means an action has occured 
        /// with the directional pad going left, but will stay in a loop until the directional pad back into a neutral position, , at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int dPadAsButtonLeft;

        /// <summary>
        /// Value of 0 means the directional pad is not right, a value of 1 means the directional pad is right (must be in a relaxed state before activating it again), a value of 2, and above, means an action has occured 
        /// with the directional pad movingg, but will stay in a loop until the directional pad back into a neutral position, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int dPadAsButtonRight;


        /// <summary>
        /// Value of 0 means the start button is not being pressed, a value of 1 means the start button is pressed (must be in a relaxed state before activating it again), a value of 2, and above, 
        /// means an action has occured with the start button being pressed, but will stay in a loop until the start button is back into a neutral position,, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int buttonStart;

        /// <summary>
        /// Value of 0 means the back button is not being pressed, a value of 1 means the back button is pressed (must be in a relaxed state before activating it again), a value of 2, and above, 
        /// means an action has occured with the back button being pressed, but will stay in a loop until the back button is back into a neutral position,, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int buttonBack;

        /// <summary>
        /// Value of 0 means the A button is not being pressed, a value of 1 means the A button is pressed (must be in a relaxed state before activating it again), a value of 2, and above, 
        /// means an action has occured with the A button being pressed, but will stay in a loop until the A button is back into a neutral position,, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int buttonA;

        /// <summary>
        /// Value of 0 means the B button is not being pressed, a value of 1 means the B button is pressed (must be in a relaxed state before activating it again), a value of 2, and above, 
        /// means an action has occured with the B button being pressed, but will stay in a loop until the B button is back into a neutral position,, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int buttonB;

        /// <summary>
        /// Value of 0 means the X button is not being pressed, a value of 1 means the X button is pressed (must be in a relaxed state before activating it again), a value of 2, and above, 
        /// means an action has occured with the X button being pressed, but will stay in a loop until the X button is back into a neutral position,, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int buttonX;

        /// <summary>
        /// Value of 0 means the Y button is not being pressed, a value of 1 means the Y button is pressed (must be in a relaxed state before activating it again), a value of 2, and above, 
        /// means an action has occured with the Y button being pressed, but will stay in a loop until the Y button is back into a neutral position,, at which point it can be reused once again. LoopCount is 2.
        /// </summary>
        public int buttonY;

        /// <summary>
        /// float value set to a value between 0 and 1 based on how far the left trigger is pressed.
        /// </summary>
        public float buttonShoulderLeft;

        /// <summary>
        /// float value set to a value between 0 and 1 based on how far the right trigger is pressed.
        /// </summary>
        public float buttonShoulderRight;

        /// <summary>
        /// Value of 0 means the left bumper button is not in use, a value of 1 means the left bumper is pressed (must be in a relaxed state before activating it again), a value of 2, and above, 
        /// means an action has occured with the left bumper being pressed, but will stay in a loop until the left bumper is back into a relaxed positionand can be used again. LoopCount is 2.
        /// </summary>
        public int buttonBumperLeft;

        /// <summary>
        /// Value of 0 means the right bumper button is not in use, a value of 1 means the right bumper is pressed (must be in a relaxed state before activating it again), a value of 2, and above, 
        /// means an action has occured with the right bumper being pressed, but will stay in a loop until the right bumper is back into a relaxed positionand can be used again. LoopCount is 2.
        /// </summary>
        public int buttonBumperRight;

        /// <summary>
        /// float value set 0 to 1 for the left rumble of the controller
        /// </summary>
        public float vibrationLeft;


        /// <summary>
        /// float value 0 to 1 for the right rumble of the controller
        /// </summary>
        public float vibrationRight;

        /// <summary>
        /// Initializes variables.
        /// </summary>
        public ControlReader()
        {
            initializeVars();
        }

        /// <summary>
        /// Initializes variables.
        /// </summary>
        private void initializeVars()
        {
            // 0 is PlayerIndex.One, which matches playerIdx = 1 below.
            playerIndex = 0;
            errorFoundWithController = false;

            foundPlayerIdx = false;
            // This starts at 1, not 0, so readFullController reads controller One before
            // getPlayerIdx or checkPlayerIdx has run.
            playerIdx = 1;

            thumbLeftX = 0.0f;
            thumbLeftY = 0.0f;
            thumbLeftAsButtonUp = 0;
            thumbLeftAsButtonDown = 0;
            thumbLeftAsButtonLeft = 0;
            thumbLeftAsButtonRight = 0;
            thumbLeftPressed = 0;

            thumbRightX = 0.0f;
            thumbRightY = 0.0f;
            thumbRightPressed = 0;
            // This is the stick-as-button threshold on a -1 to 1 axis. Lowering it makes a smaller
            // tilt count as a press, and it is shared by all four left-stick directions.
            thumbStickRange = 0.8f;

            // This stays empty until the first readDPad call with a connected controller, so
            // callers comparing against the direction strings will match none of them before then.
            dPad = "";
            dPadAsButtonUp = 0;
            dPadAsButtonDown = 0;
            dPadAsButtonLeft = 0;
            dPadAsButtonRight = 0;

            buttonStart = 0;
            buttonBack = 0;
            buttonA = 0;
            buttonB = 0;
            buttonX = 0;
            buttonY = 0;
            buttonShoulderLeft = 0.0f;
            buttonShoulderRight = 0.0f;
            buttonBumperLeft = 0;
            buttonBumperRight = 0;


            vibrationLeft = 0.0f;
            vibrationRight = 0.0f;
        }

        /// <summary>
        /// Reads the confirmation buttons (A and Start) only.
        /// </summary>
        public void readConfirmationButtons()
        {
            readButtonA();
            readButtonStart();
        }

        /// <summary>
        /// Reads full controller, disregards players that have no control.
        /// </summary>
        public void readFullController()
        {
            // playerIdx 0 means no controller is connected, so every field keeps its last value.
            // playerIdx starts at 1, so this runs against PlayerIndex.One before any controller
            // has been chosen.
            if (playerIdx != 0)
            {
                readLeftThumbstickX();
                readLeftThumbstickY();
                readButtonLeftThumbstick();

                readRightThumbstickX();
                readRightThumbstickY();
                readButtonRightThumbstick();

                readDPad();

                readButtonStart();
                readButtonBack();
                readButtonA();
                readButtonB();
                readButtonX();
                readButtonY();

                readButtonBumperLeft();
                readButtonBumperRight();

                readButtonShoulderLeft();
                readButtonShoulderRight();
            }
        }

        /// <summary>
        ///  Reads controller directionals and thumbstick and simulates button presses.
        /// </summary>
        public void readDirectionalsAsButtons()
        {
            readLeftThumbstickButtonUp();
            readLeftThumbstickButtonDown();
            readLeftThumbstickButtonLeft();
            readLeftThumbstickButtonRight();

            readDPadAsButtonUp();
            readDPadAsButtonDown();
            readDPadAsButtonLeft();
            readDPadAsButtonRight();
        }

        /// <summary>
        /// Resets the controller error variable to false.
        /// </summary>
        public void resetControllerErrors()
        {
            errorFoundWithController = false;
        }

        /// <summary>
        /// Checks the players controllers state for errors.
        /// </summary>
        /// <returns>Boolean value based on whether the controller is malfunctioning or not.</returns>
        public bool checkForControllerMalfunc()
        {

            // This does not poll the controller. It reports on the state cached by the most recent
            // read, so it is only as current as the last read method called.
            if (gamePadListener.IsConnected == false)
            {
                return true;
            }

            else if (gamePadListener.IsConnected == true)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the player id number with the first controller input.
        /// </summary>
        public void getPlayerIdx()
        {


            if (foundPlayerIdx == false)
            {
                if (GamePad.GetState(PlayerIndex.One).IsConnected == true)
                {
                    playerIndex = PlayerIndex.One;
                    playerIdx = 1;

                    // This re-polls the same index just checked above, and the Start/A test uses
                    // this second snapshot. A controller unplugged between the two polls is
                    // skipped.
                    gamePadListener = GamePad.GetState(playerIndex);
                    if (gamePadListener.IsConnected == true)
                    {
                        if (gamePadListener.Buttons.Start == ButtonState.Pressed || gamePadListener.Buttons.A == ButtonState.Pressed)
                        {
                            // Start and A are both set to 1, whichever of them was pressed, so the
                            // caller sees the claiming press as a fresh "pressed once" in this
                            // frame. On the next read of a held button, the value moves from 1 to
                            // 2, so the same press is not acted on twice.
                            buttonStart = 1;
                            buttonA = 1;
                            foundPlayerIdx = true;
                        }
                    }

                }

            }

            if (foundPlayerIdx == false)
            {
                if (GamePad.GetState(PlayerIndex.Two).IsConnected == true)
                {
                    playerIndex = PlayerIndex.Two;
                    playerIdx = 2;

                    gamePadListener = GamePad.GetState(playerIndex);
                    if (gamePadListener.IsConnected == true)
                    {
                        if (gamePadListener.Buttons.Start == ButtonState.Pressed || gamePadListener.Buttons.A == ButtonState.Pressed)
                        {
                            buttonStart = 1;
                            buttonA = 1;
                            foundPlayerIdx = true;
                        }
                    }
                }

            }

            if (foundPlayerIdx == false)
            {
                if (GamePad.GetState(PlayerIndex.Three).IsConnected == true)
                {
                    playerIndex = PlayerIndex.Three;
                    playerIdx = 3;

                    gamePadListener = GamePad.GetState(playerIndex);
                    if (gamePadListener.IsConnected == true)
                    {
                        if (gamePadListener.Buttons.Start == ButtonState.Pressed || gamePadListener.Buttons.A == ButtonState.Pressed)
                        {
                            buttonStart = 1;
                            buttonA = 1;
                            foundPlayerIdx = true;
                        }
                    }
                }

            }
            if (foundPlayerIdx == false)
            {
                if (GamePad.GetState(PlayerIndex.Four).IsConnected == true)
                {
                    playerIndex = PlayerIndex.Four;
                    playerIdx = 4;

                    gamePadListener = GamePad.GetState(playerIndex);
                    if (gamePadListener.IsConnected == true)
                    {
                        if (gamePadListener.Buttons.Start == ButtonState.Pressed || gamePadListener.Buttons.A == ButtonState.Pressed)
                        {
                            buttonStart = 1;
                            buttonA = 1;
                            foundPlayerIdx = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks for which controller player index is active.
        /// </summary>
        private void checkPlayerIdx()
        {
            GamePadState gamePadState;

            gamePadState = GamePad.GetState(PlayerIndex.One);

            if (gamePadState.IsConnected == true)
            {
                playerIndex = PlayerIndex.One;
                playerIdx = 1;
            }

            else
            {

                gamePadState = GamePad.GetState(PlayerIndex.Two);

                if (gamePadState.IsConnected == true)
                {
                    playerIndex = PlayerIndex.Two;
                    playerIdx = 2;
                }
                else
                {

                    gamePadState = GamePad.GetState(PlayerIndex.Three);

                    if (gamePadState.IsConnected == true)
                    {
                        playerIndex = PlayerIndex.Three;
                        playerIdx = 3;
                    }
                    else
                    {

                        gamePadState = GamePad.GetState(PlayerIndex.Four);

                        if (gamePadState.IsConnected == true)
                        {
                            playerIndex = PlayerIndex.Four;
                            playerIdx = 4;
                        }
                        else
                        {
                            playerIdx = 0;
                        }
                    }
                }
            }

            // The cached state is refreshed for whichever index is now current. If nothing is
            // connected, this still polls the previous playerIndex.
            gamePadListener = GamePad.GetState(playerIndex);

        }

        private void readLeftThumbstickX()
        {
            // Every read method polls GetState again instead of sharing one snapshot per frame.
            // Fields filled in the same call to readFullController can therefore come from
            // slightly different moments.
            gamePadListener = GamePad.GetState(playerIndex);

            // If the controller is disconnected, the field is left unchanged rather than zeroed,
            // so stale stick values remain readable.
            if (gamePadListener.IsConnected == true)
            {
                thumbLeftX = gamePadListener.ThumbSticks.Left.X;
            }
        }

        private void readLeftThumbstickY()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                thumbLeftY = gamePadListener.ThumbSticks.Left.Y;
            }
        }

        private void readLeftThumbstickButtonUp()
        {
            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                // Edge detection for "stick up as a button": the first frame at or beyond the
                // threshold gives 1, and the following held frames give 2, which then stays. The
                // first relaxed frame gives 3 for one frame, then 0. Only the first pushed frame
                // ever shows 1, so menus should act on == 1. With thumbStickRange 0.8, Y = 0.79
                // counts as relaxed and Y = 0.8 counts as up.
                if (gamePadListener.ThumbSticks.Left.Y < thumbStickRange)
                {
                    if (thumbLeftAsButtonUp == 1 || thumbLeftAsButtonUp == 2)
                    {
                        thumbLeftAsButtonUp = 3;
                    }
                    else if (thumbLeftAsButtonUp == 3)
                    {
                        thumbLeftAsButtonUp = 0;
                    }
                }
                else if (gamePadListener.ThumbSticks.Left.Y >= thumbStickRange)
                {
                    // 0 becomes 1 on the first held frame and 1 becomes 2 on the next. A value of
                    // 2 is not incremented again, so holding the stick never goes above 2.
                    if (thumbLeftAsButtonUp == 0)
                    {
                        thumbLeftAsButtonUp = thumbLeftAsButtonUp + 1;
                    }

                    else if (thumbLeftAsButtonUp == 1)
                    {
                        thumbLeftAsButtonUp = thumbLeftAsButtonUp + 1;
                    }
                }
            }
        }

        private void readLeftThumbstickButtonDown()
        {
            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                // The mirror of the up case: down is Y at or below -thumbStickRange, e.g. -0.8.
                // Anything above that, including small downward tilts, counts as relaxed and moves
                // the state 1 or 2 to 3, and then 3 to 0.
                if (gamePadListener.ThumbSticks.Left.Y > -thumbStickRange)
                {
                    if (thumbLeftAsButtonDown == 1 || thumbLeftAsButtonDown == 2)
                    {
                        thumbLeftAsButtonDown = 3;
                    }
                    else if (thumbLeftAsButtonDown == 3)
                    {
                        thumbLeftAsButtonDown = 0;
                    }
                }
                else if (gamePadListener.ThumbSticks.Left.Y <= -thumbStickRange)
                {

                    if (thumbLeftAsButtonDown == 0)
                    {
                        thumbLeftAsButtonDown = thumbLeftAsButtonDown + 1;
                    }

                    else if (thumbLeftAsButtonDown == 1)
                    {
                        thumbLeftAsButtonDown = thumbLeftAsButtonDown + 1;
                    }
                }
            }
        }

        private void readLeftThumbstickButtonLeft()
        {
            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                // Left is X at or below -thumbStickRange. The same 0, 1, 2, 3 cycle applies, so
                // one push yields exactly one frame with the value 1.
                if (gamePadListener.ThumbSticks.Left.X > -thumbStickRange)
                {
                    if (thumbLeftAsButtonLeft == 1 || thumbLeftAsButtonLeft == 2)
                    {
                        thumbLeftAsButtonLeft = 3;
                    }
                    else if (thumbLeftAsButtonLeft == 3)
                    {
                        thumbLeftAsButtonLeft = 0;
                    }
                }
                else if (gamePadListener.ThumbSticks.Left.X <= -thumbStickRange)
                {
                    if (thumbLeftAsButtonLeft == 0)
                    {
                        thumbLeftAsButtonLeft = thumbLeftAsButtonLeft + 1;
                    }

                    else if (thumbLeftAsButtonLeft == 1)
                    {
                        thumbLeftAsButtonLeft = thumbLeftAsButtonLeft + 1;
                    }
                }
            }
        }

        private void readLeftThumbstickButtonRight()
        {
            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                // Right is X at or above thumbStickRange, using the same cycle as the other stick
                // directions.
                if (gamePadListener.ThumbSticks.Left.X < thumbStickRange)
                {
                    if (thumbLeftAsButtonRight == 1 || thumbLeftAsButtonRight == 2)
                    {
                        thumbLeftAsButtonRight = 3;
                    }
                    else if (thumbLeftAsButtonRight == 3)
                    {
                        thumbLeftAsButtonRight = 0;
                    }
                }
                else if (gamePadListener.ThumbSticks.Left.X >= thumbStickRange)
                {
                    if (thumbLeftAsButtonRight == 0)
                    {
                        thumbLeftAsButtonRight = thumbLeftAsButtonRight + 1;
                    }

                    else if (thumbLeftAsButtonRight == 1)
                    {
                        thumbLeftAsButtonRight = thumbLeftAsButtonRight + 1;
                    }
                }
            }
        }

        private void readButtonLeftThumbstick()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.Buttons.LeftStick == ButtonState.Released)
                {
                    if (thumbLeftPressed == 1 || thumbLeftPressed == 2)
                    {
                        thumbLeftPressed = 3;
                    }

                    thumbLeftPressed = 0;
                }

                if (gamePadListener.Buttons.LeftStick == ButtonState.Pressed)
                {
                    // The press cycle for the stick buttons matches the face buttons: 1 on the
                    // first pressed frame, then 2 while held.
                    if (thumbLeftPressed == 0)
                    {
                        thumbLeftPressed = thumbLeftPressed + 1;
                    }

                    else if (thumbLeftPressed == 1)
                    {
                        thumbLeftPressed++;


                    }
                }
            }
        }

        private void readRightThumbstickX()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                thumbRightX = gamePadListener.ThumbSticks.Right.X;
            }
        }

        private void readRightThumbstickY()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                thumbRightY = gamePadListener.ThumbSticks.Right.Y;
            }
        }

        private void readButtonRightThumbstick()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.Buttons.RightStick == ButtonState.Released)
                {
                    if (thumbRightPressed == 1 || thumbRightPressed == 2)
                    {
                        thumbRightPressed = 3;
                    }

                    thumbRightPressed = 0;
                }

                if (gamePadListener.Buttons.RightStick == ButtonState.Pressed)
                {

                    if (thumbRightPressed == 0)
                    {
                        thumbRightPressed = thumbRightPressed + 1;
                    }

                    else if (thumbRightPressed == 1)
                    {
                        thumbRightPressed = thumbRightPressed + 1;
                    }

                }

            }
        }

        private void readDPad()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                // Up and Down are tested first, so a diagonal is always reported as "up + ..." or
                // "down + ...". If Left and Right are both pressed along with Up, "up + left" is
                // chosen because Left is tested first.
                if (gamePadListener.DPad.Up == ButtonState.Pressed)
                {
                    if (gamePadListener.DPad.Left == ButtonState.Pressed)
                    {
                        dPad = "up + left";
                    }
                    else if (gamePadListener.DPad.Right == ButtonState.Pressed)
                    {
                        dPad = "up + right";
                    }
                    else
                    {
                        dPad = "up";
                    }
                }

                else if (gamePadListener.DPad.Down == ButtonState.Pressed)
                {
                    if (gamePadListener.DPad.Left == ButtonState.Pressed)
                    {
                        dPad = "down + left";
                    }
                    else if (gamePadListener.DPad.Right == ButtonState.Pressed)
                    {
                        dPad = "down + right";
                    }
                    else
                    {
                        dPad = "down";
                    }
                }

                else if (gamePadListener.DPad.Left == ButtonState.Pressed && gamePadListener.DPad.Up == ButtonState.Released && gamePadListener.DPad.Down == ButtonState.Released)
                {
                    dPad = "left";
                }

                else if (gamePadListener.DPad.Right == ButtonState.Pressed && gamePadListener.DPad.Up == ButtonState.Released && gamePadListener.DPad.Down == ButtonState.Released)
                {
                    dPad = "right";
                }

                else if (gamePadListener.DPad.Up == ButtonState.Released && gamePadListener.DPad.Down == ButtonState.Released && gamePadListener.DPad.Left == ButtonState.Released && gamePadListener.DPad.Right == ButtonState.Released)
                {
                    dPad = "centered";
                }

                else
                {
                    dPad = "unknown";
                }


            }
        }

        private void readDPadAsButtonUp()
        {
            gamePadListener = GamePad.GetState(playerIndex);


            if (gamePadListener.IsConnected == true)
            {
                // The d-pad directions use the same four-state cycle as the sticks: 1 on the first
                // pressed frame, 2 while held, 3 on the first released frame, then 0.
                if (gamePadListener.DPad.Up == ButtonState.Released)
                {
                    if (dPadAsButtonUp == 1 || dPadAsButtonUp == 2)
                    {
                        dPadAsButtonUp = 3;
                    }
                    else if (dPadAsButtonUp == 3)
                    {
                        dPadAsButtonUp = 0;
                    }
                }
                // This is a separate if, not an else, so a state of 3 followed by a pressed frame
                // is left at 3. Only 0 can move to 1.
                if (gamePadListener.DPad.Up == ButtonState.Pressed)
                {
                    if (dPadAsButtonUp == 0)
                    {
                        dPadAsButtonUp = dPadAsButtonUp + 1;
                    }

                    else if (dPadAsButtonUp == 1)
                    {
                        dPadAsButtonUp = dPadAsButtonUp + 1;
                    }
                }
            }

        }


        private void readDPadAsButtonDown()
        {
            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.DPad.Down == ButtonState.Released)
                {
                    if (dPadAsButtonDown == 1 || dPadAsButtonDown == 2)
                    {
                        dPadAsButtonDown = 3;
                    }
                    else if (dPadAsButtonDown == 3)
                    {
                        dPadAsButtonDown = 0;
                    }
                }
                if (gamePadListener.DPad.Down == ButtonState.Pressed)
                {

                    if (dPadAsButtonDown == 0)
                    {
                        dPadAsButtonDown = dPadAsButtonDown + 1;
                    }

                    else if (dPadAsButtonDown == 1)
                    {
                        dPadAsButtonDown = dPadAsButtonDown + 1;
                    }
                }
            }
        }

        private void readDPadAsButtonLeft()
        {
            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.DPad.Left == ButtonState.Released)
                {
                    if (dPadAsButtonLeft == 1 || dPadAsButtonLeft == 2)
                    {
                        dPadAsButtonLeft = 3;
                    }
                    else if (dPadAsButtonLeft == 3)
                    {
                        dPadAsButtonLeft = 0;
                    }
                }
                if (gamePadListener.DPad.Left == ButtonState.Pressed)
                {
                    if (dPadAsButtonLeft == 0)
                    {
                        dPadAsButtonLeft = dPadAsButtonLeft + 1;
                    }

                    else if (dPadAsButtonLeft == 1)
                    {
                        dPadAsButtonLeft = dPadAsButtonLeft + 1;
                    }
                }
            }
        }

        private void readDPadAsButtonRight()
        {
            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.DPad.Right == ButtonState.Released)
                {
                    if (dPadAsButtonRight == 1 || dPadAsButtonRight == 2)
                    {
                        dPadAsButtonRight = 3;
                    }
                    else if (dPadAsButtonRight == 3)
                    {
                        dPadAsButtonRight = 0;
                    }
                }
                if (gamePadListener.DPad.Right == ButtonState.Pressed)
                {

                    if (dPadAsButtonRight == 0)
                    {
                        dPadAsButtonRight = dPadAsButtonRight + 1;
                    }

                    else if (dPadAsButtonRight == 1)
                    {
                        dPadAsButtonRight = dPadAsButtonRight + 1;
                    }
                }
            }
        }

        private void readButtonStart()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.Buttons.Start == ButtonState.Released)
                {
                    if (buttonStart == 1 || buttonStart == 2)
                    {
                        buttonStart = 3;
                    }

                    buttonStart = 0;
                }

                // For buttons, the released branch always ends at 0. A press after any release
                // therefore gives 1 on its first frame and 2 while held.
                if (gamePadListener.Buttons.Start == ButtonState.Pressed)
                {
                    if (buttonStart == 0)
                    {
                        buttonStart = buttonStart + 1;
                    }

                    else if (buttonStart == 1)
                    {
                        buttonStart = buttonStart + 1;
                    }
                }
            }
        }

        private void readButtonBack()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.Buttons.Back == ButtonState.Released)
                {
                    if (buttonBack == 1 || buttonBack == 2)
                    {
                        buttonBack = 3;
                    }

                    buttonBack = 0;
                }

                if (gamePadListener.Buttons.Back == ButtonState.Pressed)
                {
                    if (buttonBack == 0)
                    {
                        buttonBack = buttonBack + 1;
                    }

                    else if (buttonBack == 1)
                    {
                        buttonBack = buttonBack + 1;
                    }
                }
            }
        }

        private void readButtonA()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.Buttons.A == ButtonState.Released)
                {
                    if (buttonA == 1 || buttonA == 2)
                    {
                        buttonA = 3;
                    }

                    buttonA = 0;
                }

                if (gamePadListener.Buttons.A == ButtonState.Pressed)
                {
                    // buttonA can already be 1 here because getPlayerIdx sets it when this
                    // controller claims control. In that case, the held press becomes 2 instead of
                    // producing a second 1.
                    if (buttonA == 0)
                    {
                        buttonA = buttonA + 1;
                    }

                    else if (buttonA == 1)
                    {
                        buttonA = buttonA + 1;
                    }
                }
            }
        }

        private void readButtonB()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.Buttons.B == ButtonState.Released)
                {
                    if (buttonB == 1 || buttonB == 2)
                    {
                        buttonB = 3;
                    }

                    buttonB = 0;
                }

                if (gamePadListener.Buttons.B == ButtonState.Pressed)
                {
                    if (buttonB == 0)
                    {
                        buttonB = buttonB + 1;
                    }

                    else if (buttonB == 1)
                    {
                        buttonB = buttonB + 1;
                    }
                }
            }
        }

        private void readButtonX()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.Buttons.X == ButtonState.Released)
                {
                    if (buttonX == 1 || buttonX == 2)
                    {
                        buttonX = 3;
                    }

                    buttonX = 0;
                }

                if (gamePadListener.Buttons.X == ButtonState.Pressed)
                {
                    if (buttonX == 0)
                    {
                        buttonX = buttonX + 1;
                    }

                    else if (buttonX == 1)
                    {
                        buttonX = buttonX + 1;
                    }
                }
            }
        }

        private void readButtonY()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.Buttons.Y == ButtonState.Released)
                {
                    if (buttonY == 1 || buttonY == 2)
                    {
                        buttonY = 3;
                    }

                    buttonY = 0;
                }

                if (gamePadListener.Buttons.Y == ButtonState.Pressed)
                {
                    if (buttonY == 0)
                    {
                        buttonY = buttonY + 1;
                    }

                    else if (buttonY == 1)
                    {
                        buttonY = buttonY + 1;
                    }
                }
            }
        }

        private void readButtonBumperLeft()
        {
            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.Buttons.LeftShoulder == ButtonState.Released)
                {
                    if (buttonBumperLeft == 1 || buttonBumperLeft == 2)
                    {
                        buttonBumperLeft = 3;
                    }

                    buttonBumperLeft = 0;
                }

                if (gamePadListener.Buttons.LeftShoulder == ButtonState.Pressed)
                {
                    if (buttonBumperLeft == 0)
                    {
                        buttonBumperLeft = buttonBumperLeft + 1;

                    }
                    else if (buttonBumperLeft == 1)
                    {
                        buttonBumperLeft = buttonBumperLeft + 1;
                    }

                }
            }
        }

        private void readButtonBumperRight()
        {
            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                if (gamePadListener.Buttons.RightShoulder == ButtonState.Released)
                {
                    if (buttonBumperRight == 1 || buttonBumperRight == 2)
                    {
                        buttonBumperRight = 3;
                    }

                    buttonBumperRight = 0;
                }

                if (gamePadListener.Buttons.RightShoulder == ButtonState.Pressed)
                {
                    if (buttonBumperRight == 0)
                    {
                        buttonBumperRight = buttonBumperRight + 1;

                    }
                    else if (buttonBumperRight == 1)
                    {
                        buttonBumperRight = buttonBumperRight + 1;
                    }

                }
            }
        }

        private void readButtonShoulderLeft()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                    // These are the raw trigger values from 0 to 1, with no threshold and no press
                    // edge, unlike the bumpers.
                    buttonShoulderLeft = (gamePadListener.Triggers.Left);
            }
        }
        private void readButtonShoulderRight()
        {

            gamePadListener = GamePad.GetState(playerIndex);

            if (gamePadListener.IsConnected == true)
            {
                buttonShoulderRight = gamePadListener.Triggers.Right;
            }
        }
    }
}
