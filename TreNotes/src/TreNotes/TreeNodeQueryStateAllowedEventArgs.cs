/*
 * Declares the handler signature for NodeQueryStateAllowedEventArgs notifications.
 */
namespace TreNotes
{
   internal delegate void NodeQueryStateAllowedEventHandler(object sender, NodeQueryStateAllowedEventArgs e);
}
