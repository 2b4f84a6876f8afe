// Stand-in for the host client's nullable date value (Neo.Core.NeoDate): a date or Null. Entity columns typed
// NeoDate hold a DateTime in the store (see Values.To), so grids, qualifiers and bindings see plain dates.
using System;

namespace Neo.Core
{
    public struct NeoDate : IEquatable<NeoDate>
    {
        readonly DateTime? value;
        public NeoDate(DateTime value) { this.value = value; }

        public static readonly NeoDate Null = default(NeoDate);
        public bool IsNull => value == null;
        public DateTime Value => value ?? throw new InvalidOperationException("The date is null.");

        public static implicit operator NeoDate(DateTime d) => new NeoDate(d);
        public static explicit operator NeoDate(DateTime? d) => d == null ? Null : new NeoDate(d.Value);
        public static bool operator ==(NeoDate a, NeoDate b) => a.value == b.value;
        public static bool operator !=(NeoDate a, NeoDate b) => a.value != b.value;
        public bool Equals(NeoDate other) => value == other.value;
        public override bool Equals(object obj) => obj is NeoDate d && Equals(d);
        public override int GetHashCode() => value.GetHashCode();
        public string ToShortDateString() => value?.ToShortDateString() ?? "";
        public override string ToString() => value?.ToString() ?? "";
    }
}
