using System;
using System.Collections.Generic;

namespace deVoid.Utils
{
    /// <summary>
    /// Global hub: one shared instance per signal type, made on its first Get.
    /// </summary>
    public static class Signals
    {
        private static readonly Dictionary<Type, ISignal> signals = new Dictionary<Type, ISignal>();

        public static SType Get<SType>() where SType : ISignal, new()
        {
            ISignal signal;
            if (!signals.TryGetValue(typeof(SType), out signal))
            {
                signal = new SType();
                signals.Add(typeof(SType), signal);
            }
            return (SType)signal;
        }
    }
}
