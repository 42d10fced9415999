// Stand-in for the time tracker: its plugin API, and a start that asks the plugin for a document.
using ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking;
using Microsoft.Extensions.DependencyInjection;
using Plugins.AutoDeskInventor;

Inventor.FullFileName = args[1];
Console.WriteLine(Tracker.GetDocument(args[0])?.ToString() ?? "no document");

public static class Tracker
{
    public static DocumentInfo? GetDocument(string processName)
    {
        var services = new ServiceCollection();
        new AutoDeskInventorPluginServiceConfigurator().ConfigureServices(services);
        return services.BuildServiceProvider().GetRequiredService<IDocumentRetreiver>().GetDocument(new(processName));
    }
}

namespace ManicTime
{
    public interface IServiceConfigurator { void ConfigureServices(IServiceCollection services); }
}

namespace ManicTime.Client.Tracker.EventTracking.Publishers.ApplicationTracking
{
    public record ApplicationInfo(string ProcessName);
    public record DocumentInfo { public string? DocumentGroupName, DocumentName, DocumentType; }
    public interface IDocumentRetreiver { DocumentInfo? GetDocument(ApplicationInfo application); }
}

namespace ManicTime.Client.Tracker.Win.EventTracking.Publishers.ApplicationTracking.Handlers.DocumentTracking
{
    public enum DocumentCacheOption { PerProcess }
    public class DocumentRetreiverAttribute : Attribute { public DocumentCacheOption DocumentCacheOption; }

    public abstract class DocumentRetreiverBase : IDocumentRetreiver
    {
        public DocumentInfo? GetDocument(ApplicationInfo application) => CheckForProcess(application) ? RetrieveDocument() : null;
        protected abstract bool CheckForProcess(ApplicationInfo application);
        protected abstract DocumentInfo RetrieveDocument();
    }
}
