/*
 * Declares the lightning bolt animation modes, with None as the zero default.
 */
using System;

namespace DigitalRuby.LightningBolt
{
    public enum LightningBoltAnimationMode
    {
        None,
        Random,
        Loop,
        PingPong
    }
}
