/*
 * Models a four-element attribute bundle (earth, fire, air, water) in two forms. AttrValueSet
 * holds one float per element. AttrRangeSet holds one Range per element; it is built from one or
 * two AttrValueSets and can be read back as min, max or random AttrValueSets. AttrValueSet caches
 * its sum, average, their ceilings and its dominant element: every property setter flags a change
 * only when the value differs, and the derived getters recompute lazily on the next read. Both
 * classes offer element-wise operators that return new instances, while Set, Add, Floor, Clamp,
 * Union and similar methods change the instance in place and return this for chaining.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;


#region AttrRangeSet
/// <summary>
/// Groups one Range per element in public fields, which are the state Unity serializes; each
/// arithmetic operator below combines elements by name and builds a new set from the results.
/// </summary>
[Serializable]
public class AttrRangeSet
{
    public Range earth = new Range();
    public Range fire = new Range();
    public Range air = new Range();
    public Range water = new Range();

    /// <summary>
    /// Backing object the min getter refills and returns on every read, so each read of min hands
    /// out this same instance.
    /// </summary>
    AttrValueSet m_min = new AttrValueSet();

    #region Constructor
    public AttrRangeSet(){
    }

    public AttrRangeSet(float earth, float fire, float air, float water){
        Set(earth, fire, air, water);
    }

    public AttrRangeSet(Range earth, Range fire, Range air, Range water){
        Set(earth, fire, air, water);
    }

    public AttrRangeSet(AttrValueSet value){
        Set(value);
    }

    public AttrRangeSet(AttrValueSet min, AttrValueSet max){
        Set(min, max);
    }
    #endregion

    /// <summary>
    /// Replaces all four fields with new Range objects built from one float each; what that
    /// one-argument Range holds is decided by Range itself.
    /// </summary>
    public AttrRangeSet Set(float earth, float fire, float air, float water){
        this.earth = new Range(earth);
        this.fire = new Range(fire);
        this.air = new Range(air);
        this.water = new Range(water);
        return this;
    }

    /// <summary>
    /// Stores newly constructed Range objects made from the arguments rather than the argument
    /// instances themselves.
    /// </summary>
    public AttrRangeSet Set(Range earth, Range fire, Range air, Range water){
        this.earth = new Range(earth);
        this.fire = new Range(fire);
        this.air = new Range(air);
        this.water = new Range(water);
        return this;
    }

    /// <summary>
    /// Collapses each element to a Range whose two constructor arguments are the same value, e.g.
    /// earth 3 gives new Range(3, 3).
    /// </summary>
    public AttrRangeSet Set(AttrValueSet value){
        this.earth = new Range(value.earth, value.earth);
        this.fire = new Range(value.fire, value.fire);
        this.air = new Range(value.air, value.air);
        this.water = new Range(value.water, value.water);
        return this;
    }
    
    /// <summary>
    /// Pairs two AttrValueSets element by element, so earth is built from min.earth and max.earth,
    /// and so on; the two sets are not checked against each other.
    /// </summary>
    public AttrRangeSet Set(AttrValueSet min, AttrValueSet max){
        this.earth = new Range(min.earth, max.earth);
        this.fire = new Range(min.fire, max.fire);
        this.air = new Range(min.air, max.air);
        this.water = new Range(min.water, max.water);
        return this;
    }

    /// <summary>
    /// Floor, Round and Ceil each apply Range's method of the same name to the four ranges held in
    /// the fields and return this so calls can chain.
    /// </summary>
    public AttrRangeSet Floor(){
        this.earth.Floor();
        this.fire.Floor();
        this.air.Floor();
        this.water.Floor();
        return this;
    }
    public AttrRangeSet Round(){
        this.earth.Round();
        this.fire.Round();
        this.air.Round();
        this.water.Round();
        return this;
    }    
    public AttrRangeSet Ceil(){
        this.earth.Ceil();
        this.fire.Ceil();
        this.air.Ceil();
        this.water.Ceil();
        return this;
    }

    /// <summary>
    /// Resets the four ranges through Range.Clear instead of replacing them with new objects.
    /// </summary>
    public void Clear(){
        this.earth.Clear();
        this.fire.Clear();
        this.air.Clear();
        this.water.Clear();
    } 

    /// <summary>
    /// Adds value to one element, or the whole value to each of the four for AttrType.All rather
    /// than a quarter of it; any other AttrType leaves the set unchanged.
    /// </summary>
    public AttrRangeSet Add(AttrType attrtype, Range value){
        switch (attrtype) {
        case AttrType.Earth:
            this.earth += value;
            break;
        case AttrType.Fire:
            this.fire += value;
            break;
        case AttrType.Air:
            this.air += value;
            break;
        case AttrType.Water:
            this.water += value;
            break;
        case AttrType.All:
            this.earth += value;
            this.fire += value;
            this.air += value;
            this.water += value;
            break;
        }
        return this;
    }

    /// <summary>
    /// Reads refill the shared m_min object with each Range's lower bound, so two reads return the
    /// same instance and a caller that keeps it sees later reads overwrite its values. Writes copy
    /// each component into the matching Range.min.
    /// </summary>
    public AttrValueSet min {
        get {
            return m_min.Set(
                (float)this.earth.min,
                (float)this.fire.min,
                (float)this.air.min,
                (float)this.water.min
            );
        }
        set {
            this.earth.min = value.earth;
            this.fire.min = value.fire;
            this.air.min = value.air;
            this.water.min = value.water;
        }
    }

    /// <summary>
    /// Unlike min, each read builds a new AttrValueSet from the four upper bounds; writes set each
    /// Range.max from the matching component.
    /// </summary>
    public AttrValueSet max {
        get {
            return new AttrValueSet(
                (float)this.earth.max,
                (float)this.fire.max,
                (float)this.air.max,
                (float)this.water.max
            );
        }
        set {
            this.earth.max = value.earth;
            this.fire.max = value.fire;
            this.air.max = value.air;
            this.water.max = value.water;
        }
    }

    /// <summary>
    /// Draws each element from its own Range, so the four results are separate draws, and the
    /// returned set is new on every read.
    /// </summary>
    public AttrValueSet random {
        get {
            return new AttrValueSet(
                this.earth.random,
                this.fire.random,
                this.air.random,
                this.water.random
            );
        }
    }
    /// <summary>
    /// Adds the four ranges with Range's + operator on every read; nothing is cached in this class.
    /// </summary>
    public Range sum {
        get {
            return earth + fire + air + water;
        }
    }
    /// <summary>
    /// Recomputes sum on each read and returns its ceil.
    /// </summary>
    public Range sumToInt {
        get {
            return sum.ceil;
        }
    }
    /// <summary>
    /// Scales the total by one quarter. For a total of 10, avg reads as 2.5.
    /// </summary>
    public Range avg {
        get {
            return sum * 0.25f;
        }
    }
    /// <summary>
    /// True only when every one of the four ranges reports isZero.
    /// </summary>
    public bool isZero {
        get {
            return
                earth.isZero &&
                fire.isZero &&
                air.isZero &&
                water.isZero;
        }
    }

    /// <summary>
    /// Rejects null and other types, then defers to the == operator, which compares the four
    /// ranges.
    /// </summary>
    public override bool Equals(object obj)
    {
        if((obj is AttrRangeSet) == false) {
            return false;
        }
        var other = (AttrRangeSet) obj;
        return this == other;
    }
    /// <summary>
    /// Shifts bind tighter than ^, so each element's hash is shifted by 2, 4, 8 or 10 bits before
    /// the four are XORed.
    /// </summary>
    public override int GetHashCode()
    {
        return earth.GetHashCode() << 2
             ^ fire.GetHashCode() << 4
             ^ air.GetHashCode() << 8
             ^ water.GetHashCode() << 10;
    }

    #region ToString
    public override string ToString()
    {
        return ToString(false);
    }

    /// <summary>
    /// Formats the sum first and then each element, all through Range's own ToString.
    /// </summary>
    public string ToString(bool html)
    {
        var out_text = new StringBuilder();

        if(html){
        }else{
            out_text.AppendFormat(
                "[sum={0}, earth={1}, fire={2}, air={3}, water={4}]",
                sum, earth, fire, air, water
            );
        }
        return out_text.ToString();
    }

    public string ToRateString()
    {
        return ToRateString(false);
    }

    /// <summary>
    /// Leads with avg rather than sum and formats every entry through Range.ToRateString.
    /// </summary>
    public string ToRateString(bool html)
    {
        var out_text = new StringBuilder();

        if(html){
        }else{
            out_text.AppendFormat(
                "[avg={0}, earth={1}, fire={2}, air={3}, water={4}]",
                avg.ToRateString(), earth.ToRateString(), fire.ToRateString(), air.ToRateString(), water.ToRateString()
            );
        }
        return out_text.ToString();
    }
    #endregion
    

    /// <summary>
    /// Moves the total of all four ranges into the chosen element and clears the other three. sum
    /// is read in the first assignment, before any Clear, so it still includes every element.
    /// AttrType.All or any other value leaves the set as it is.
    /// </summary>
    public AttrRangeSet Union(AttrType attrtype)
    {
        if(attrtype == AttrType.Earth){
            earth = sum;
            fire.Clear();
            air.Clear();
            water.Clear();
        }else if(attrtype == AttrType.Fire){
            fire = sum;
            earth.Clear();
            air.Clear();
            water.Clear();
        }else if(attrtype == AttrType.Air){
            air = sum;
            earth.Clear();
            fire.Clear();
            water.Clear();
        }else if(attrtype == AttrType.Water){
            water = sum;
            earth.Clear();
            fire.Clear();
            air.Clear();
        }
        return this;
    }

    /// <summary>
    /// Goes through the Range constructor overload, so the clone holds newly constructed Range
    /// objects rather than this set's instances.
    /// </summary>
    public AttrRangeSet Clone()
    {
        return new AttrRangeSet(earth, fire, air, water);
    }

    /// <summary>
    /// Adds earth to earth, fire to fire and so on, returning a new set; this method assigns to
    /// neither operand.
    /// </summary>
    public static AttrRangeSet operator +(AttrRangeSet a, AttrRangeSet b)
    {
        Range e = a.earth + b.earth;
        Range f = a.fire + b.fire;
        Range h = a.air + b.air;
        Range w = a.water + b.water;
        return new AttrRangeSet(e, f, h, w);
    }
    public static AttrRangeSet operator -(AttrRangeSet a, AttrRangeSet b)
    {
        Range e = a.earth - b.earth;
        Range f = a.fire - b.fire;
        Range h = a.air - b.air;
        Range w = a.water - b.water;
        return new AttrRangeSet(e, f, h, w);
    }
    /// <summary>
    /// Negates each element with Range's unary minus.
    /// </summary>
    public static AttrRangeSet operator -(AttrRangeSet a)
    {
        Range e = -a.earth;
        Range f = -a.fire;
        Range h = -a.air;
        Range w = -a.water;
        return new AttrRangeSet(e, f, h, w);
    }
    /// <summary>
    /// Element-wise product: earth times earth and so on, not every pairing of elements.
    /// </summary>
    public static AttrRangeSet operator *(AttrRangeSet a, AttrRangeSet b)
    {
        Range e = a.earth * b.earth;
        Range f = a.fire * b.fire;
        Range h = a.air * b.air;
        Range w = a.water * b.water;
        return new AttrRangeSet(e, f, h, w);
    }
    /// <summary>
    /// Multiplies all four elements by the same Range. The reversed overload below also computes
    /// element * b, so both argument orders give the same result whether or not Range
    /// multiplication commutes.
    /// </summary>
    public static AttrRangeSet operator *(AttrRangeSet a, Range b)
    {
        Range e = a.earth * b;
        Range f = a.fire * b;
        Range h = a.air * b;
        Range w = a.water * b;
        return new AttrRangeSet(e, f, h, w);
    }
    public static AttrRangeSet operator *(Range b, AttrRangeSet a)
    {
        Range e = a.earth * b;
        Range f = a.fire * b;
        Range h = a.air * b;
        Range w = a.water * b;
        return new AttrRangeSet(e, f, h, w);
    }

    public static AttrRangeSet operator /(AttrRangeSet a, AttrRangeSet b)
    {
        Range e = a.earth / b.earth;
        Range f = a.fire / b.fire;
        Range h = a.air / b.air;
        Range w = a.water / b.water;
        return new AttrRangeSet(e, f, h, w);
    }

    /// <summary>
    /// Adds the same Range to each element; the reversed overload computes element + d too, so both
    /// argument orders agree.
    /// </summary>
    public static AttrRangeSet operator +(AttrRangeSet a, Range d)
    {
        Range e = a.earth + d;
        Range f = a.fire + d;
        Range h = a.air + d;
        Range w = a.water + d;
        return new AttrRangeSet(e, f, h, w);
    }

    public static AttrRangeSet operator +(Range d, AttrRangeSet a)
    {
        Range e = a.earth + d;
        Range f = a.fire + d;
        Range h = a.air + d;
        Range w = a.water + d;
        return new AttrRangeSet(e, f, h, w);
    }

    /// <summary>
    /// Adds the full d to each of the four elements. Unlike AttrValueSet's float +, d is not split
    /// into quarters, so with d = 2 each element gains 2.
    /// </summary>
    public static AttrRangeSet operator +(AttrRangeSet a, float d)
    {
        Range e = a.earth + d;
        Range f = a.fire + d;
        Range h = a.air + d;
        Range w = a.water + d;
        return new AttrRangeSet(e, f, h, w);
    }

    public static AttrRangeSet operator +(float d, AttrRangeSet a)
    {
        Range e = a.earth + d;
        Range f = a.fire + d;
        Range h = a.air + d;
        Range w = a.water + d;
        return new AttrRangeSet(e, f, h, w);
    }
    
    /// <summary>
    /// Adds each AttrValueSet component to the matching Range using Range's operator for a Range
    /// and a float.
    /// </summary>
    public static AttrRangeSet operator +(AttrRangeSet a, AttrValueSet b)
    {
        Range e = a.earth + b.earth;
        Range f = a.fire + b.fire;
        Range h = a.air + b.air;
        Range w = a.water + b.water;
        return new AttrRangeSet(e, f, h, w);
    }
    /// <summary>
    /// Computes a.earth + b.earth with the float on the left, which uses Range's float-plus-Range
    /// operator.
    /// </summary>
    public static AttrRangeSet operator +(AttrValueSet a, AttrRangeSet b)
    {
        Range e = a.earth + b.earth;
        Range f = a.fire + b.fire;
        Range h = a.air + b.air;
        Range w = a.water + b.water;
        return new AttrRangeSet(e, f, h, w);
    }

    /// <summary>
    /// Subtracts the full d from each element, again without the quartering that AttrValueSet
    /// applies.
    /// </summary>
    public static AttrRangeSet operator -(AttrRangeSet a, float d)
    {
        Range e = a.earth - d;
        Range f = a.fire - d;
        Range h = a.air - d;
        Range w = a.water - d;
        return new AttrRangeSet(e, f, h, w);
    }

    /// <summary>
    /// Reverses the operands: each element becomes d minus that element, e.g. with d = 5 the earth
    /// result is 5 - earth.
    /// </summary>
    public static AttrRangeSet operator -(float d, AttrRangeSet a)
    {
        Range e = d - a.earth;
        Range f = d - a.fire;
        Range h = d - a.air;
        Range w = d - a.water;
        return new AttrRangeSet(e, f, h, w);
    }

    /// <summary>
    /// Scales every element by f; the float-first overload below computes the same element * f.
    /// </summary>
    public static AttrRangeSet operator *(AttrRangeSet a, float f)
    {
        Range e = a.earth * f;
        Range g = a.fire * f;
        Range h = a.air * f;
        Range w = a.water * f;
        return new AttrRangeSet(e, g, h, w);
    }

    public static AttrRangeSet operator *(float f, AttrRangeSet a)
    {
        Range e = a.earth * f;
        Range g = a.fire * f;
        Range h = a.air * f;
        Range w = a.water * f;
        return new AttrRangeSet(e, g, h, w);
    }

    /// <summary>
    /// Multiplies each range by the matching scalar component, e.g. fire by b.fire; the overload
    /// with the AttrValueSet first computes the same products.
    /// </summary>
    public static AttrRangeSet operator *(AttrRangeSet a, AttrValueSet b)
    {
        Range e = a.earth * b.earth;
        Range f = a.fire * b.fire;
        Range h = a.air * b.air;
        Range w = a.water * b.water;
        return new AttrRangeSet(e, f, h, w);
    }
    public static AttrRangeSet operator *(AttrValueSet b, AttrRangeSet a)
    {
        Range e = a.earth * b.earth;
        Range f = a.fire * b.fire;
        Range h = a.air * b.air;
        Range w = a.water * b.water;
        return new AttrRangeSet(e, f, h, w);
    }

    public static AttrRangeSet operator /(AttrRangeSet a, float f)
    {
        Range e = a.earth / f;
        Range g = a.fire / f;
        Range h = a.air / f;
        Range w = a.water / f;
        return new AttrRangeSet(e, g, h, w);
    }
    
    /// <summary>
    /// Identical references, including two nulls, are equal, and a single null is not. Otherwise
    /// the four ranges are compared in order with Range's !=, and the first difference ends the
    /// check.
    /// </summary>
    public static bool operator ==(AttrRangeSet a, AttrRangeSet b){
        if (object.ReferenceEquals(a, b)) {
            return true;
        }
        if (((object) a == null) || ((object) b == null)) {
            return false;
        }
        if(a.earth != b.earth){
            return false;
        }
        if(a.fire != b.fire){
            return false;
        }
        if(a.air != b.air){
            return false;
        }
        if(a.water != b.water){
            return false;
        }
        return true;
    }
    /// <summary>
    /// Mirrors == with each result inverted, so a != b is the negation of a == b in every case.
    /// </summary>
    public static bool operator !=(AttrRangeSet a, AttrRangeSet b){
        if (object.ReferenceEquals(a, b)) {
            return false;
        }
        if (((object) a == null) || ((object) b == null)) {
            return true;
        }
        if(a.earth != b.earth){
            return true;
        }
        if(a.fire != b.fire){
            return true;
        }
        if(a.air != b.air){
            return true;
        }
        if(a.water != b.water){
            return true;
        }
        return false;
    }

    
}
#endregion

#region AttrValueSet

/// <summary>
/// Holds four float components and caches derived values lazily: the setters mark m_changed, and
/// sum, sumToInt, avg, avgToInt and maxAttribution run OnChanged once before answering when the
/// flag is set.
/// </summary>
[Serializable]
public class AttrValueSet
{
    /// <summary>
    /// Last computed dominant element; it is only current after OnChanged has run, which the
    /// maxAttribution getter ensures.
    /// </summary>
    AttrType m_maxAttribution = new AttrType();

    /// <summary>
    /// The four components are the only serialized state; the cached totals below are rebuilt from
    /// them.
    /// </summary>
    [SerializeField]
    SecureTypeForUnity.SecureFloat m_earth = 0;
    [SerializeField]
    SecureTypeForUnity.SecureFloat m_fire = 0;
    [SerializeField]
    SecureTypeForUnity.SecureFloat m_air = 0;
    [SerializeField]
    SecureTypeForUnity.SecureFloat m_water = 0;
    
    /// <summary>
    /// Starts true so the first read of any derived value computes it, even for a set whose
    /// components were never assigned.
    /// </summary>
    bool m_changed = true;
    SecureTypeForUnity.SecureFloat m_sum = 0;
    SecureTypeForUnity.SecureInt m_sumToInt = 0;
    SecureTypeForUnity.SecureFloat m_avg = 0;
    SecureTypeForUnity.SecureInt m_avgToInt = 0;

    #region Constructor
    public AttrValueSet(){
    }
    /// <summary>
    /// Copies through the property setters, and m_changed starts true, so this instance computes
    /// its own cache on first use.
    /// </summary>
    public AttrValueSet(AttrValueSet value){
        earth = value.m_earth;
        fire = value.m_fire;
        air = value.m_air;
        water = value.m_water;
    }
    public AttrValueSet(float eatrh, float fire, float air, float water){
        earth = eatrh;
        this.fire = fire;
        this.air = air;
        this.water = water;
    }
    /// <summary>
    /// Sets only the named element, or all four for AttrType.All; the rest keep their initial 0,
    /// and an unmatched AttrType yields an all-zero set.
    /// </summary>
    public AttrValueSet(AttrType attribution, float value){
        switch (attribution) {
        case AttrType.Earth:
            earth = value;
            break;
        case AttrType.Fire:
            fire = value;
            break;
        case AttrType.Air:
            air = value;
            break;
        case AttrType.Water:
            water = value;
            break;
        case AttrType.All:
            earth = value;
            fire = value;
            air = value;
            water = value;
            break;
        }
    }
    #endregion

    /// <summary>
    /// Each setter marks the cache stale only when the stored value differs, so writing the same
    /// value keeps the cached totals.
    /// </summary>
    public float earth {
        get {
            return m_earth;
        }
        set {
            if(m_earth != value){
                m_changed = true;
                m_earth = value;
            }
        }
    }
    public float fire {
        get {
            return m_fire;
        }
        set {
            if(m_fire != value){
                m_changed = true;
                m_fire = value;
            }
        }
    }
    public float air {
        get {
            return m_air;
        }
        set {
            if(m_air != value){
                m_changed = true;
                m_air = value;
            }
        }
    }
    public float water {
        get {
            return m_water;
        }
        set {
            if(m_water != value){
                m_changed = true;
                m_water = value;
            }
        }
    }

    #region static property
    /// <summary>
    /// one and zero build a new instance on every read, so callers can change the result without
    /// affecting later reads.
    /// </summary>
    static public AttrValueSet one {
        get {
            return new AttrValueSet(1, 1, 1, 1);
        }
    }
    static public AttrValueSet zero {
        get {
            return new AttrValueSet();
        }
    }
    #endregion

    /// <summary>
    /// Zeroes through the setters, so the cache is invalidated when any component was non-zero.
    /// </summary>
    public void Clear(){
        earth = 0;
        fire = 0;
        air = 0;
        water = 0;
    }

    /// <summary>
    /// Recomputes every cached value from the four components and clears m_changed; the getters
    /// call it only while the flag is set. The ceilings round up, e.g. components 1, 1, 1, 0.5 give
    /// sum 3.5, sumToInt 4, avg 0.875 and avgToInt 1.
    /// </summary>
    void OnChanged(){
        m_sum = m_earth + m_fire + m_air + m_water;
        m_sumToInt = Mathf.CeilToInt(m_sum);
        m_avg = m_sum * 0.25f;
        m_avgToInt = Mathf.CeilToInt(m_avg);
        
        // Picks the largest positive component and breaks ties in earth, fire, air, water order:
        // 2, 3, 3, 0 gives Fire, and 2, 2, 0, 0 gives Earth. When no component is positive, the
        // result is All.
        if(m_earth > 0 && m_earth >= m_fire && m_earth >= m_air && m_earth >= m_water){
           m_maxAttribution = AttrType.Earth;
        }else if(m_fire > 0 && m_fire >= m_earth && m_fire >= m_air && m_fire >= m_water){
           m_maxAttribution = AttrType.Fire;
        }else if(m_air > 0 && m_air >= m_earth && m_air >= m_fire && m_air >= m_water){
           m_maxAttribution = AttrType.Air;
        }else if(m_water > 0 && m_water >= m_earth && m_water >= m_fire && m_water >= m_air){
           m_maxAttribution = AttrType.Water;
        }else{
           m_maxAttribution = AttrType.All;
        }
        m_changed = false;
    }

    /// <summary>
    /// Writes back through the setters, so the cache is marked stale only for components that
    /// actually moved.
    /// </summary>
    public AttrValueSet Floor(){
        earth = Mathf.Floor(m_earth);
        fire = Mathf.Floor(m_fire);
        air = Mathf.Floor(m_air);
        water = Mathf.Floor(m_water);
        return this;
    }    
    /// <summary>
    /// Mathf.Round sends exact halves to the nearest even number, e.g. 2.5 becomes 2 and 3.5
    /// becomes 4.
    /// </summary>
    public AttrValueSet Round(){
        earth = Mathf.Round(m_earth);
        fire = Mathf.Round(m_fire);
        air = Mathf.Round(m_air);
        water = Mathf.Round(m_water);
        return this;
    }
    public AttrValueSet Ceil(){
        earth = Mathf.Ceil(m_earth);
        fire = Mathf.Ceil(m_fire);
        air = Mathf.Ceil(m_air);
        water = Mathf.Ceil(m_water);
        return this;
    }

    /// <summary>
    /// Accepts only AttrValueSet instances and then compares the four components through ==.
    /// </summary>
    public override bool Equals(object obj)
    {
        if((obj is AttrValueSet) == false) {
            return false;
        }
        var other = (AttrValueSet) obj;
        return this == other;
    }

    /// <summary>
    /// Combines the four component hashes with shifts of 2, 4, 8 and 10 bits; each shift is applied
    /// before the XOR because &lt;&lt; binds tighter.
    /// </summary>
    public override int GetHashCode()
    {
        return m_earth.GetHashCode() << 2
             ^ m_fire.GetHashCode() << 4
             ^ m_air.GetHashCode() << 8
             ^ m_water.GetHashCode() << 10;
    }

    #region ToString
    /// <summary>
    /// Reading sum here may run OnChanged, so formatting can refresh the cache as a side effect.
    /// </summary>
    public override string ToString()
    {
        return string.Format("[sum={0}, earth={1}, fire={2}, air={3}, water={4}]",
            sum, m_earth, m_fire, m_air, m_water
        );
    }

    /// <summary>
    /// The P format multiplies by 100 and uses the current culture's percent style, so 0.25 shows
    /// as 25 percent; no sum or avg is included.
    /// </summary>
    public string ToRateString()
    {
        return string.Format("[earth={0:P}, fire={1:P}, air={2:P}, water={3:P}]"
            , m_earth, m_fire, m_air, m_water
        );
    }

    /// <summary>
    /// Pairs each field of min with the same field of max, sums included, and leaves the text for
    /// each pair to MathUtil.ToRangeString.
    /// </summary>
    static public string ToRangeString(AttrValueSet min, AttrValueSet max)
    {
        return string.Format("[sum={0}, earth={1}, fire={2}, air={3}, water={4}]",
            Util.MathUtil.ToRangeString(min.sum, max.sum),
            Util.MathUtil.ToRangeString(min.m_earth, max.m_earth),
            Util.MathUtil.ToRangeString(min.m_fire, max.m_fire),
            Util.MathUtil.ToRangeString(min.m_air, max.m_air),
            Util.MathUtil.ToRangeString(min.m_water, max.m_water)
        );
    }
    
    
    /// <summary>
    /// Same pairing as ToRangeString, but it leads with the averages and formats each pair with
    /// MathUtil.ToRateRangeString.
    /// </summary>
    static public string ToRateRangeString(AttrValueSet min, AttrValueSet max)
    {
        return string.Format("[avg={0}, earth={1}, fire={2}, air={3}, water={4}]",
            Util.MathUtil.ToRateRangeString(min.avg, max.avg),
            Util.MathUtil.ToRateRangeString(min.m_earth, max.m_earth),
            Util.MathUtil.ToRateRangeString(min.m_fire, max.m_fire),
            Util.MathUtil.ToRateRangeString(min.m_air, max.m_air),
            Util.MathUtil.ToRateRangeString(min.m_water, max.m_water)
        );
    }
    #endregion

    /// <summary>
    /// Draws a separate Random.value for each component, so each component lies between a and b on
    /// its own, but the set generally does not lie on the straight line from a to b. With a all 0
    /// and b all 10, each component lands anywhere from 0 to 10 independently.
    /// </summary>
    static public AttrValueSet LerpRandom(AttrValueSet a, AttrValueSet b)
    {
        var earth = Mathf.Lerp(a.m_earth, b.m_earth, UnityEngine.Random.value);
        var fire = Mathf.Lerp(a.m_fire, b.m_fire, UnityEngine.Random.value);
        var air = Mathf.Lerp(a.m_air, b.m_air, UnityEngine.Random.value);
        var water = Mathf.Lerp(a.m_water, b.m_water, UnityEngine.Random.value);
        return new AttrValueSet(earth, fire, air, water);
    }

    /// <summary>
    /// sum, sumToInt, avg and avgToInt return cached values and refresh them first when a setter
    /// has changed a component since the last OnChanged.
    /// </summary>
    public float sum {
        get {
            if(m_changed){OnChanged();}
            return m_sum;
        }
    }

    public int sumToInt {
        get {
            if(m_changed){OnChanged();}
            return m_sumToInt;
        }
    }

    public float avg {
        get {
            if(m_changed){OnChanged();}
            return m_avg;
        }
    }

    public int avgToInt {
        get {
            if(m_changed){OnChanged();}
            return m_avgToInt;
        }
    }

    /// <summary>
    /// Limits each component in place with Mathf.Clamp, e.g. Clamp(0, 1) turns 1.5 and -0.2 into 1
    /// and 0.
    /// </summary>
    public AttrValueSet Clamp(float min, float max){
        earth = Mathf.Clamp(m_earth, min, max);
        fire = Mathf.Clamp(m_fire, min, max);
        air = Mathf.Clamp(m_air, min, max);
        water = Mathf.Clamp(m_water, min, max);
        return this;
    }
    /// <summary>
    /// Caps each component at 1 and leaves smaller values, negatives included, as they are.
    /// </summary>
    public AttrValueSet Top1(){
        earth = Mathf.Min(1, m_earth);
        fire = Mathf.Min(1, m_fire);
        air = Mathf.Min(1, m_air);
        water = Mathf.Min(1, m_water);
        return this;
    }
    /// <summary>
    /// Raises negative components to 0 and leaves values above 0 untouched.
    /// </summary>
    public AttrValueSet Bottom0(){
        earth = Mathf.Max(0, m_earth);
        fire = Mathf.Max(0, m_fire);
        air = Mathf.Max(0, m_air);
        water = Mathf.Max(0, m_water);
        return this;
    }

    /// <summary>
    /// Copies another set's components through the setters; the source's cache is neither read nor
    /// copied.
    /// </summary>
    public AttrValueSet Set(AttrValueSet value){
        earth = value.m_earth;
        fire = value.m_fire;
        air = value.m_air;
        water = value.m_water;
        return this;
    }

    public AttrValueSet Set(float eatrh, float fire, float air, float water){
        earth = eatrh;
        this.fire = fire;
        this.air = air;
        this.water = water;
        return this;
    }
    
    /// <summary>
    /// Returns one component, or the cached sum for AttrType.All; any AttrType outside these five
    /// gives 0.
    /// </summary>
    public float Get(AttrType attribution){
        switch (attribution) {
        case AttrType.Earth:
            return earth;
        case AttrType.Fire:
            return fire;
        case AttrType.Air:
            return air;
        case AttrType.Water:
            return water;
        case AttrType.All:
            return sum;
        }
        return 0;
    }

    /// <summary>
    /// Unlike Add, naming a single element replaces the whole set: that component gets value and
    /// the other three become 0. All writes value into all four, and an unmatched AttrType changes
    /// nothing.
    /// </summary>
    public AttrValueSet Set(AttrType attribution, float value){
        switch (attribution) {
        case AttrType.Earth:
            earth = value;
            fire = 0;
            air = 0;
            water = 0;
            break;
        case AttrType.Fire:
            earth = 0;
            fire = value;
            air = 0;
            water = 0;
            break;
        case AttrType.Air:
            earth = 0;
            fire = 0;
            air = value;
            water = 0;
            break;
        case AttrType.Water:
            earth = 0;
            fire = 0;
            air = 0;
            water = value;
            break;
        case AttrType.All:
            earth = value;
            fire = value;
            air = value;
            water = value;
            break;
        }
        return this;
    }

    /// <summary>
    /// Adds value to one component, or the full value to each for All, so Add(All, 2) raises sum by
    /// 8; the other components keep their values.
    /// </summary>
    public AttrValueSet Add(AttrType attrtype, float value){
        switch (attrtype) {
        case AttrType.Earth:
            earth += value;
            break;
        case AttrType.Fire:
            fire += value;
            break;
        case AttrType.Air:
            air += value;
            break;
        case AttrType.Water:
            water += value;
            break;
        case AttrType.All:
            earth += value;
            fire += value;
            air += value;
            water += value;
            break;
        }
        return this;
    }

    /// <summary>
    /// Multiplies one component, or each of them for All, and leaves the rest as they are; an
    /// unmatched AttrType changes nothing.
    /// </summary>
    public AttrValueSet Multi(AttrType attrtype, float value){
        switch (attrtype) {
        case AttrType.Earth:
            earth *= value;
            break;
        case AttrType.Fire:
            fire *= value;
            break;
        case AttrType.Air:
            air *= value;
            break;
        case AttrType.Water:
            water *= value;
            break;
        case AttrType.All:
            earth *= value;
            fire *= value;
            air *= value;
            water *= value;
            break;
        }
        return this;
    }

    #region property

    /// <summary>
    /// Reads the stored components directly, so it needs no OnChanged refresh.
    /// </summary>
    public bool isZero {
        get {
            return m_earth == 0 && 
                m_fire == 0 &&
                m_air == 0 &&
                m_water == 0;
        }
    }

    /// <summary>
    /// Refreshes the cache first if needed; OnChanged sets the tie order and gives All when no
    /// component is positive.
    /// </summary>
    public AttrType maxAttribution {
        get {
            if(m_changed){OnChanged();}
            return m_maxAttribution;
        }
    }

    #endregion

    /// <summary>
    /// Collapses the total into the dominant element and zeroes the rest, e.g. 1, 3, 2, 0 becomes
    /// 0, 6, 0, 0. Both arguments are read before Set writes anything. With no positive component
    /// the dominant element is All, so the sum goes into every component: -1, -2, 0, 0 becomes -3,
    /// -3, -3, -3.
    /// </summary>
    public AttrValueSet Union()
    {
        Set(maxAttribution, sum);
        return this;
    }

    /// <summary>
    /// Moves the total into the named element and zeroes the other three; sum is evaluated before
    /// Set changes anything. AttrType.All and other values leave the set unchanged, unlike Union()
    /// without an argument.
    /// </summary>
    public AttrValueSet Union(AttrType attribution)
    {
        switch(attribution){
            case AttrType.Earth:
            case AttrType.Fire:
            case AttrType.Air:
            case AttrType.Water:
                Set(attribution, sum);
                break;
        }
        return this;
    }

    /// <summary>
    /// Keeps the named component and zeroes the others without moving their amounts into it, so the
    /// total drops: Only(Earth) on 1, 3, 2, 0 leaves 1, 0, 0, 0. All changes nothing.
    /// </summary>
    public AttrValueSet Only(AttrType attribution)
    {
        switch(attribution){
        case AttrType.Earth:
            fire = 0;
            air = 0;
            water = 0;
            break;
        case AttrType.Fire:
            earth = 0;
            air = 0;
            water = 0;
            break;
        case AttrType.Air:
            earth = 0;
            fire = 0;
            water = 0;
            break;
        case AttrType.Water:
            earth = 0;
            fire = 0;
            air = 0;
            break;
        }
        return this;
    }
    
    /// <summary>
    /// Builds a new instance from the raw components; its cache is computed afresh on first read.
    /// </summary>
    public AttrValueSet Clone()
    {
        return new AttrValueSet(m_earth, m_fire, m_air, m_water);
    }

    /// <summary>
    /// Binary operators pair components by name and return a new set; neither operand is assigned
    /// to.
    /// </summary>
    public static AttrValueSet operator +(AttrValueSet a, AttrValueSet b)
    {
        float e = a.m_earth + b.m_earth;
        float f = a.m_fire + b.m_fire;
        float h = a.m_air + b.m_air;
        float w = a.m_water + b.m_water;
        return new AttrValueSet(e, f, h, w);
    }
    public static AttrValueSet operator -(AttrValueSet a, AttrValueSet b)
    {
        float e = a.m_earth - b.m_earth;
        float f = a.m_fire - b.m_fire;
        float h = a.m_air - b.m_air;
        float w = a.m_water - b.m_water;
        return new AttrValueSet(e, f, h, w);
    }
    public static AttrValueSet operator -(AttrValueSet a)
    {
        float e = -a.m_earth;
        float f = -a.m_fire;
        float h = -a.m_air;
        float w = -a.m_water;
        return new AttrValueSet(e, f, h, w);
    }
    public static AttrValueSet operator *(AttrValueSet a, AttrValueSet b)
    {
        float e = a.m_earth * b.m_earth;
        float f = a.m_fire * b.m_fire;
        float h = a.m_air * b.m_air;
        float w = a.m_water * b.m_water;
        return new AttrValueSet(e, f, h, w);
    }

    public static AttrValueSet operator /(AttrValueSet a, AttrValueSet b)
    {
        float e = a.m_earth / b.m_earth;
        float f = a.m_fire / b.m_fire;
        float h = a.m_air / b.m_air;
        float w = a.m_water / b.m_water;
        return new AttrValueSet(e, f, h, w);
    }

    /// <summary>
    /// d is spread evenly across the four components, so the sum grows by d: (1, 1, 1, 1) + 8 adds
    /// 2 to each, and sum goes from 4 to 12. AttrRangeSet's float + adds the full d to each element
    /// instead.
    /// </summary>
    public static AttrValueSet operator +(AttrValueSet a, float d)
    {
        d *= 0.25f;
        float e = a.m_earth + d;
        float f = a.m_fire + d;
        float h = a.m_air + d;
        float w = a.m_water + d;
        return new AttrValueSet(e, f, h, w);
    }

    public static AttrValueSet operator +(float d, AttrValueSet a)
    {
        d *= 0.25f;
        float e = a.m_earth + d;
        float f = a.m_fire + d;
        float h = a.m_air + d;
        float w = a.m_water + d;
        return new AttrValueSet(e, f, h, w);
    }

    /// <summary>
    /// Likewise subtracts a quarter of d from each component, so sum falls by d.
    /// </summary>
    public static AttrValueSet operator -(AttrValueSet a, float d)
    {
        d *= 0.25f;
        float e = a.m_earth - d;
        float f = a.m_fire - d;
        float h = a.m_air - d;
        float w = a.m_water - d;
        return new AttrValueSet(e, f, h, w);
    }

    /// <summary>
    /// Each component becomes d/4 minus that component: 8 - (1, 2, 3, 4) gives (1, 0, -1, -2), and
    /// the new sum equals d minus the old sum, 8 - 10 = -2.
    /// </summary>
    public static AttrValueSet operator -(float d, AttrValueSet a)
    {
        d *= 0.25f;
        float e = d - a.m_earth;
        float f = d - a.m_fire;
        float h = d - a.m_air;
        float w = d - a.m_water;
        return new AttrValueSet(e, f, h, w);
    }
    
    /// <summary>
    /// Unlike + and -, scalar multiply and divide apply the full f to every component, so
    /// multiplying by 2 doubles the sum.
    /// </summary>
    public static AttrValueSet operator *(AttrValueSet a, float f)
    {
        float e = a.m_earth * f;
        float g = a.m_fire * f;
        float h = a.m_air * f;
        float w = a.m_water * f;
        return new AttrValueSet(e, g, h, w);
    }

    public static AttrValueSet operator *(float f, AttrValueSet a)
    {
        float e = a.m_earth * f;
        float g = a.m_fire * f;
        float h = a.m_air * f;
        float w = a.m_water * f;
        return new AttrValueSet(e, g, h, w);
    }

    public static AttrValueSet operator /(AttrValueSet a, float f)
    {
        float e = a.m_earth / f;
        float g = a.m_fire / f;
        float h = a.m_air / f;
        float w = a.m_water / f;
        return new AttrValueSet(e, g, h, w);
    }

    /// <summary>
    /// After the reference and null checks, compares the four stored components in order; two nulls
    /// are equal, and one null is not.
    /// </summary>
    public static bool operator ==(AttrValueSet a, AttrValueSet b){
        if (object.ReferenceEquals(a, b)) {
            return true;
        }
        if (((object) a == null) || ((object) b == null)) {
            return false;
        }
        if(a.m_earth != b.m_earth){
            return false;
        }
        if(a.m_fire != b.m_fire){
            return false;
        }
        if(a.m_air != b.m_air){
            return false;
        }
        if(a.m_water != b.m_water){
            return false;
        }
        return true;
    }
    /// <summary>
    /// Mirrors == with every result inverted.
    /// </summary>
    public static bool operator !=(AttrValueSet a, AttrValueSet b){
        if (object.ReferenceEquals(a, b)) {
            return false;
        }
        if (((object) a == null) || ((object) b == null)) {
            return true;
        }
        if(a.m_earth != b.m_earth){
            return true;
        }
        if(a.m_fire != b.m_fire){
            return true;
        }
        if(a.m_air != b.m_air){
            return true;
        }
        if(a.m_water != b.m_water){
            return true;
        }
        return false;
    }
}
#endregion
