using System.Runtime.CompilerServices;
using ElleRen.Core.Projecting.Images;
using ElleRen.Core.Projecting.Model;
using ElleRen.Synchro.Synchronization;
using ElleRen.Resources;
using ElleRen.Synchro.Localization;

namespace ElleRen.Core.Projecting;

/// <summary>
/// Handler for events that carry ResourceItemEventArgs.
/// </summary>
public delegate void ResourceItemEventHandler(object sender, ResourceItemEventArgs e);
