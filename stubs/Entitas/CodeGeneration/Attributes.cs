// Stand-in for the Entitas code-generation attributes (Entitas.CodeGeneration.Attributes): markers that the
// generator read; at run time they only need to exist (PostConstructor is found by reflection).
using System;

namespace Entitas.CodeGeneration.Attributes {

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = true)]
    public class ContextAttribute : Attribute {
        public readonly string contextName;

        public ContextAttribute(string contextName) {
            this.contextName = contextName;
        }
    }

    public class UniqueAttribute : Attribute { }

    public enum EventTarget {
        Any,
        Self
    }

    public enum EventType {
        Added,
        Removed
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class EventAttribute : Attribute {
        public readonly EventTarget eventTarget;
        public readonly EventType eventType;
        public readonly int priority;

        public EventAttribute(EventTarget eventTarget, EventType eventType = EventType.Added, int priority = 0) {
            this.eventTarget = eventTarget;
            this.eventType = eventType;
            this.priority = priority;
        }
    }

    /// <summary>
    /// Only DestroyEntity is offered here; Entitas's CleanupMode also has RemoveComponent, so a
    /// component marked for that mode won't compile against this stub.
    /// </summary>
    public enum CleanupMode {
        DestroyEntity
    }

    public class CleanupAttribute : Attribute {
        public readonly CleanupMode cleanupMode;

        public CleanupAttribute(CleanupMode cleanupMode) {
            this.cleanupMode = cleanupMode;
        }
    }

    public class PrimaryEntityIndexAttribute : Attribute { }

    public class EntityIndexAttribute : Attribute { }

    public class DontGenerateAttribute : Attribute {
        public readonly bool generateIndex;

        public DontGenerateAttribute(bool generateIndex = true) {
            this.generateIndex = generateIndex;
        }
    }

    public class CustomComponentNameAttribute : Attribute {
        public readonly string[] componentNames;

        public CustomComponentNameAttribute(params string[] componentNames) {
            this.componentNames = componentNames;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class PostConstructorAttribute : Attribute { }
}
