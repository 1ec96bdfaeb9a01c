/*
 * Holds two double values and exposes them through many differently named accessors, with no
 * computation or validation. Every SetPrimary method, GetPrimary method and the Primary property
 * read or write the one primary field, and every Secondary accessor uses the one secondary field.
 * So the last write through any primary setter is what every primary getter returns, whatever its
 * name. Both values start at 0.0 and accept any double, including NaN and infinities.
 */
using System.Diagnostics;

public sealed class Settings
{
    /// <summary>
    /// Hidden from debugger variable windows, so inspect this value through the Primary property;
    /// it reads 0.0 until a setter runs.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private double primary;
    /// <summary>
    /// Hidden from the debugger like primary; view it through the Secondary property, and it reads
    /// 0.0 until first set.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private double secondary;

    /// <summary>
    /// Overwrites the shared value: SetPrimaryValue(2.5) then SetPrimaryRate(4) leaves primary at
    /// 4, and GetPrimaryValue then returns 4.
    /// </summary>
    public void SetPrimaryValue(double a)
    {
        this.primary = a;
    }

    public void SetPrimaryLevel(double a)
    {
        this.primary = a;
    }

    public void SetPrimaryRate(double a)
    {
        this.primary = a;
    }

    public void SetPrimaryOffset(double a)
    {
        this.primary = a;
    }

    /// <summary>
    /// Computes no maximum; it returns whatever any primary setter stored last.
    /// </summary>
    public double GetPrimaryMaximum()
    {
        return this.primary;
    }

    public void SetPrimaryWeight(double a)
    {
        this.primary = a;
    }

    /// <summary>
    /// Writes the same field as every other secondary setter: SetSecondaryValue(1) then
    /// SetSecondaryGain(3) makes GetSecondaryValue return 3.
    /// </summary>
    public void SetSecondaryValue(double a)
    {
        this.secondary = a;
    }

    public void SetPrimaryScale(double a)
    {
        this.primary = a;
    }

    public double GetPrimaryValue()
    {
        return this.primary;
    }

    public void SetSecondaryLevel(double a)
    {
        this.secondary = a;
    }

    public double GetPrimaryCount()
    {
        return this.primary;
    }

    public double GetSecondaryBias()
    {
        return this.secondary;
    }

    public void SetSecondaryRate(double a)
    {
        this.secondary = a;
    }

    public void SetPrimaryLimit(double a)
    {
        this.primary = a;
    }

    public void SetPrimaryThreshold(double a)
    {
        this.primary = a;
    }

    public double GetPrimaryReading()
    {
        return this.primary;
    }

    public void SetPrimaryGain(double a)
    {
        this.primary = a;
    }

    public void SetPrimaryBias(double a)
    {
        this.primary = a;
    }

    public void SetSecondaryOffset(double a)
    {
        this.secondary = a;
    }

    public void SetSecondaryWeight(double a)
    {
        this.secondary = a;
    }

    public void SetSecondaryScale(double a)
    {
        this.secondary = a;
    }

    public double GetSecondaryMargin()
    {
        return this.secondary;
    }

    public void SetPrimaryMargin(double a)
    {
        this.primary = a;
    }

    public void SetPrimaryRatio(double a)
    {
        this.primary = a;
    }

    public void SetPrimaryDelta(double a)
    {
        this.primary = a;
    }

    public double GetPrimaryTotal()
    {
        return this.primary;
    }

    public double GetSecondaryRatio()
    {
        return this.secondary;
    }

    public double GetPrimarySum()
    {
        return this.primary;
    }

    public void SetPrimaryBase(double a)
    {
        this.primary = a;
    }

    public double GetSecondaryValue()
    {
        return this.secondary;
    }

    /// <summary>
    /// Averages nothing; GetPrimaryMean, GetPrimaryMedian and GetPrimaryMode return this same
    /// stored value.
    /// </summary>
    public double GetPrimaryAverage()
    {
        return this.primary;
    }

    public void SetPrimaryCeiling(double a)
    {
        this.primary = a;
    }

    public double GetPrimaryMean()
    {
        return this.primary;
    }

    public void SetPrimaryFloor(double a)
    {
        this.primary = a;
    }

    public double GetPrimaryMedian()
    {
        return this.primary;
    }

    public void SetSecondaryGain(double a)
    {
        this.secondary = a;
    }

    public double GetPrimaryMode()
    {
        return this.primary;
    }

    public void SetSecondaryLimit(double a)
    {
        this.secondary = a;
    }

    public double GetSecondaryBase()
    {
        return this.secondary;
    }

    /// <summary>
    /// Returns the stored value itself, not a difference between floor and ceiling.
    /// </summary>
    public double GetPrimaryRange()
    {
        return this.primary;
    }

    public void SetPrimaryTarget(double a)
    {
        this.primary = a;
    }

    public double GetSecondaryCeiling()
    {
        return this.secondary;
    }

    public double GetSecondaryFloor()
    {
        return this.secondary;
    }

    /// <summary>
    /// Reads and writes the same field as the named primary methods, so either path can be used
    /// interchangeably.
    /// </summary>
    public double Primary
    {
        get
        {
            return this.primary;
        }
        set
        {
            this.primary = value;
        }
    }

    public void SetPrimaryStep(double a)
    {
        this.primary = a;
    }

    public double GetSecondaryTarget()
    {
        return this.secondary;
    }

    /// <summary>
    /// Shares the secondary field with all Secondary methods; a set here changes what
    /// GetSecondaryFloor and the others return.
    /// </summary>
    public double Secondary
    {
        get
        {
            return this.secondary;
        }
        set
        {
            this.secondary = value;
        }
    }

    public void SetSecondaryThreshold(double a)
    {
        this.secondary = a;
    }

    public void SetPrimaryPeak(double a)
    {
        this.primary = a;
    }

    public double GetSecondaryStep()
    {
        return this.secondary;
    }

    /// <summary>
    /// Minimum, floor, ceiling and peak are not kept ordered: SetPrimaryFloor(10) then
    /// SetPrimaryCeiling(5) simply leaves primary at 5.
    /// </summary>
    public void SetPrimaryMinimum(double a)
    {
        this.primary = a;
    }
}
