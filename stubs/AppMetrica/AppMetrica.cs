// Stand-in for the AppMetrica analytics plug-in's types that IAnalyticsService names; no analytics
// service is reached here, and nothing implements that interface.
public class YandexAppMetricaConfig { }

/// <summary>The plug-in's revenue record.</summary>
public class YandexAppMetricaRevenue { }
