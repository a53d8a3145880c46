// Stand-in for the Firebase Realtime Database: a small working replacement inside the process that
// keeps raw JSON values by path and tells each path's ValueChanged handlers of every write.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();
        public DatabaseReference GetReference(string path) => new DatabaseReference(path);
    }

    public class DatabaseReference(string path)
    {
        static readonly Dictionary<string, string> values = new();
        static readonly Dictionary<string, EventHandler<ValueChangedEventArgs>> handlers = new();

        /// <summary>
        /// Stores the value and calls this path's handlers at once, returning a finished task;
        /// Firebase writes through its client and raises ValueChanged later.
        /// </summary>
        public Task SetRawJsonValueAsync(string json)
        {
            values[path] = json;
            Tell(handlers.GetValueOrDefault(path), json);
            return Task.CompletedTask;
        }

        public event EventHandler<ValueChangedEventArgs> ValueChanged
        {
            add
            {
                handlers[path] = handlers.GetValueOrDefault(path) + value;
                if (values.TryGetValue(path, out string json)) Tell(value, json);
            }
            remove { handlers[path] = handlers.GetValueOrDefault(path) - value; }
        }

        void Tell(EventHandler<ValueChangedEventArgs> handler, string json) => handler?.Invoke(this, new(new(json)));
    }

    public class ValueChangedEventArgs(DataSnapshot snapshot) : EventArgs
    {
        public DatabaseError DatabaseError { get; }
        public DataSnapshot Snapshot => snapshot;
    }

    public class DatabaseError { public string Message { get; } }

    public class DataSnapshot(string json) { public string GetRawJsonValue() => json; }
}
