using System;
using System.Collections.Generic;
using System.IO;

namespace Renga5dPlugin.Utils
{
    public static class SelectionUtils
    {
        /// <summary>
        /// Unique ids separated by line breaks or by a lone '\r'; text that is not a Guid is
        /// skipped.
        /// </summary>
        public static List<Guid> GetUniqueIdsFromFile(string path)
        {
            var result = new List<Guid>();
            foreach (var line in File.ReadAllText(path).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (Guid.TryParse(line.Trim(), out var uniqueId))
                {
                    result.Add(uniqueId);
                }
            }
            return result;
        }
    }
}
