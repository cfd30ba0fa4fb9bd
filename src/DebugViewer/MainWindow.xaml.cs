using System.IO.MemoryMappedFiles;
using System.Windows;
using System.Windows.Controls;

using Extensions;

namespace DebugViewer
{
}
