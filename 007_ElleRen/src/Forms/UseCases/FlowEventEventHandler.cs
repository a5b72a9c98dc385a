/*
 * Handler signature for flow events, whose data arrives in a FlowEventEventArgs.
 */
namespace ElleRen.Forms.UseCases;

public delegate void FlowEventEventHandler(object sender,
                                           FlowEventEventArgs e);
