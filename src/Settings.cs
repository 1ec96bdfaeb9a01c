using System.Diagnostics;
using System.Runtime.CompilerServices;

/// <summary>
/// There are only two stored values. Every Primary setter writes the same field, and so does every
/// Secondary setter. The last call wins whatever its name, so SetPrimaryLimit(3) followed by
/// SetPrimaryGain(7) leaves 7 for every Primary getter.
/// </summary>
public sealed class Settings
{
    /// <summary>
    /// The debugger hides both fields. Inspect them through the Primary and Secondary properties
    /// instead.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private double primary;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private double secondary;

    [SpecialName]
    public void SetPrimaryValue(double a)
    {
        // No check is made on the value, so NaN, infinities and negatives are stored as given.
        // Every Primary setter behaves the same way.
        this.primary = a;
    }

    [SpecialName]
    public void SetPrimaryLevel(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public void SetPrimaryRate(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public void SetPrimaryOffset(double a)
    {
        this.primary = a;
    }

    /// <summary>
    /// This does not compute a maximum. It returns whatever was last stored in primary. After
    /// SetPrimaryFloor(2) then SetPrimaryCeiling(5), it returns 5.
    /// </summary>
    [SpecialName]
    public double GetPrimaryMaximum()
    {
        return this.primary;
    }

    [SpecialName]
    public void SetPrimaryWeight(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public void SetSecondaryValue(double a)
    {
        this.secondary = a;
    }

    [SpecialName]
    public void SetPrimaryScale(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public double GetPrimaryValue()
    {
        return this.primary;
    }

    [SpecialName]
    public void SetSecondaryLevel(double a)
    {
        this.secondary = a;
    }

    [SpecialName]
    public double GetPrimaryCount()
    {
        return this.primary;
    }

    /// <summary>
    /// Only the Secondary setters and the Secondary property change this value. Writes to primary
    /// never affect it.
    /// </summary>
    [SpecialName]
    public double GetSecondaryBias()
    {
        return this.secondary;
    }

    [SpecialName]
    public void SetSecondaryRate(double a)
    {
        this.secondary = a;
    }

    [SpecialName]
    public void SetPrimaryLimit(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public void SetPrimaryThreshold(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public double GetPrimaryReading()
    {
        return this.primary;
    }

    [SpecialName]
    public void SetPrimaryGain(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public void SetPrimaryBias(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public void SetSecondaryOffset(double a)
    {
        this.secondary = a;
    }

    [SpecialName]
    public void SetSecondaryWeight(double a)
    {
        this.secondary = a;
    }

    [SpecialName]
    public void SetSecondaryScale(double a)
    {
        this.secondary = a;
    }

    [SpecialName]
    public double GetSecondaryMargin()
    {
        return this.secondary;
    }

    [SpecialName]
    public void SetPrimaryMargin(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public void SetPrimaryRatio(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public void SetPrimaryDelta(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public double GetPrimaryTotal()
    {
        return this.primary;
    }

    [SpecialName]
    public double GetSecondaryRatio()
    {
        return this.secondary;
    }

    [SpecialName]
    public double GetPrimarySum()
    {
        return this.primary;
    }

    [SpecialName]
    public void SetPrimaryBase(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public double GetSecondaryValue()
    {
        return this.secondary;
    }

    [SpecialName]
    public double GetPrimaryAverage()
    {
        return this.primary;
    }

    [SpecialName]
    public void SetPrimaryCeiling(double a)
    {
        this.primary = a;
    }

    /// <summary>
    /// Mean, median, mode, range, sum and total are not computed here. Each one reads the single
    /// primary field unchanged.
    /// </summary>
    [SpecialName]
    public double GetPrimaryMean()
    {
        return this.primary;
    }

    [SpecialName]
    public void SetPrimaryFloor(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public double GetPrimaryMedian()
    {
        return this.primary;
    }

    [SpecialName]
    public void SetSecondaryGain(double a)
    {
        this.secondary = a;
    }

    [SpecialName]
    public double GetPrimaryMode()
    {
        return this.primary;
    }

    [SpecialName]
    public void SetSecondaryLimit(double a)
    {
        this.secondary = a;
    }

    [SpecialName]
    public double GetSecondaryBase()
    {
        return this.secondary;
    }

    [SpecialName]
    public double GetPrimaryRange()
    {
        return this.primary;
    }

    [SpecialName]
    public void SetPrimaryTarget(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public double GetSecondaryCeiling()
    {
        return this.secondary;
    }

    [SpecialName]
    public double GetSecondaryFloor()
    {
        return this.secondary;
    }

    /// <summary>
    /// This property uses the same field as all the Primary methods, so writes through either path
    /// are visible to both.
    /// </summary>
    public double Primary
    {
        [SpecialName]
        get
        {
            return this.primary;
        }
        [SpecialName]
        set
        {
            this.primary = value;
        }
    }

    [SpecialName]
    public void SetPrimaryStep(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public double GetSecondaryTarget()
    {
        return this.secondary;
    }

    /// <summary>
    /// This property uses the same field as all the Secondary methods.
    /// </summary>
    public double Secondary
    {
        [SpecialName]
        get
        {
            return this.secondary;
        }
        [SpecialName]
        set
        {
            this.secondary = value;
        }
    }

    [SpecialName]
    public void SetSecondaryThreshold(double a)
    {
        this.secondary = a;
    }

    [SpecialName]
    public void SetPrimaryPeak(double a)
    {
        this.primary = a;
    }

    [SpecialName]
    public double GetSecondaryStep()
    {
        return this.secondary;
    }

    [SpecialName]
    public void SetPrimaryMinimum(double a)
    {
        this.primary = a;
    }
}
