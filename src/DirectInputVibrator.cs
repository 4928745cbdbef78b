/*
 * Wraps a DirectInput device's force-feedback effects so callers can refer to them by an integer
 * index. The constructor records the offsets of at most two force-feedback actuator axes. addForce
 * builds a constant-force effect on those axes, stores it and returns its index, which sendForce
 * and stopForce take to play or halt it. Indices count from zero in the order effects were added
 * and stay valid until clearForces stops, disposes and empties the list.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.DirectInput;

namespace VelsaLin
{
    class DirectInputVibrator
    {
        /// <summary>
        /// Effects created by addForce; an effect's position in this list is the index handed back
        /// to callers.
        /// </summary>
        private List<EffectObject> pForces;
        /// <summary>
        /// Object offsets of the force-feedback axes, in the order the device lists them; null
        /// while none has been found.
        /// </summary>
        private int[] axis;

        public DirectInputVibrator(Device dev)
        {
            if (dev == null)
            {
                // With no device neither field is set, so axis stays null and addForce returns -1.
                return;
            }
            pForces = new List<EffectObject>();
            axis = null;

            // Finding FFB Axes
            foreach (DeviceObjectInstance doi in dev.Objects)
            {
                if ((doi.Flags & ObjectInstanceFlags.FFActuator) != 0) // Has Force Feedback
                {
                    // The array grows by one per actuator found: the first gives a length of 1,
                    // and the second is copied into a new length-2 array.
                    if (axis != null) // more than 1
                    {
                        int[] tmpAxis = new int[axis.Length + 1];
                        axis.CopyTo(tmpAxis, 0);
                        axis = tmpAxis;
                    }
                    else // if null
                    {
                        axis = new int[1];
                    }

                    axis[axis.Length - 1] = doi.Offset;

                    // Later actuators are ignored: if offsets a, b and c are listed, axis ends as
                    // {a, b}.
                    if (axis.Length == 2)
                    { // Only 2 axes
                        break;
                    }
                }
            }
        }

        public int addForce(Device dev, EffectType type, int magnitude, EffectFlags flags, int duration, int gain)
        {
            if (axis == null)
            {
                return -1; // No FFB axes, return
            }

            EffectObject effecto = null;

            // Look if device really supports the required forcefeedback
            foreach (EffectInformation ei in dev.GetEffects(EffectType.All))
            {
                // Only the first listed effect whose type code equals the numeric value of type is
                // used.
                if (DInputHelper.GetTypeCode(ei.EffectType) == (int)type)
                {
                    // Converting values to effect
                    Effect effect = new Effect();
                    // One zero direction entry and one default condition per axis keep these
                    // arrays the same length as axis.
                    effect.SetDirection(new int[axis.Length]);
                    effect.SetAxes(axis);
                    effect.EffectType = type;
                    effect.ConditionStruct = new Condition[axis.Length];
                    effect.Duration = duration;
                    effect.Gain = gain;
                    effect.Constant = new ConstantForce();
                    effect.Constant.Magnitude = magnitude;
                    effect.SamplePeriod = 0;
                    effect.TriggerButton = -1;
                    effect.TriggerRepeatInterval = -1;
                    effect.Flags = flags;
                    effect.UsesEnvelope = false;

                    try
                    {
                        effecto = new EffectObject(ei.EffectGuid, effect, dev);
                    }
                    catch (Exception ex)
                    {
                        // A device that lists the effect but fails to create it is logged and
                        // treated like one that lacks it.
                        Utils.error_log(ex);
                        return -1;
                    }
                    break;
                }
            }

            if (effecto == null)
            {
                return -1; // The device does not list this effect type
            }
            pForces.Add(effecto);

            return pForces.Count - 1;
        }

        public void sendForce(int index)
        {
            // Plays the effect for one iteration; an index that addForce did not return throws
            // from the list indexer.
            pForces[index].Start(1);
        }

        public void stopForce(int index)
        {
            pForces[index].Stop();
        }

        /// <summary>
        /// Stops and disposes of every effect before dropping them, so that none keeps running once
        /// its index is gone.
        /// </summary>
        public void clearForces()
        {
            for (int i = 0; i < pForces.Count; i++)
            {
                pForces[i].Stop();
                pForces[i].Dispose();
            }
            pForces.Clear();
        }
    }
}
