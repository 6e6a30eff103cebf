// Stand-in for the Spine runtime (Spine.Skeleton, SkeletonData, Bone, Slot, Skin, Attachment, Animation, Event):
// own code written from how the game calls it. It keeps what is set; no skeleton files are read and nothing is drawn,
// so a skeleton has the bones, slots, skins and animations that were added to its data, none by default.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class SkeletonData
    {
        public string Name { get; set; }
        public List<Bone> Bones { get; } = new List<Bone>();
        public List<Slot> Slots { get; } = new List<Slot>();
        public List<Skin> Skins { get; } = new List<Skin>();
        public List<Animation> Animations { get; } = new List<Animation>();

        public Skin FindSkin(string skinName) => Skins.Find(s => s.Name == skinName);
        public Animation FindAnimation(string animationName) => Animations.Find(a => a.Name == animationName);
    }

    public class Skeleton
    {
        public SkeletonData Data { get; }
        public List<Bone> Bones { get; } = new List<Bone>();
        public List<Slot> Slots { get; } = new List<Slot>();
        public Skin Skin { get; set; }
        public float A { get; set; } = 1f;
        public float ScaleX { get; set; } = 1f;

        public Skeleton(SkeletonData data)
        {
            Data = data ?? new SkeletonData();
            foreach (var b in Data.Bones) Bones.Add(new Bone(b.Name) { X = b.X, Y = b.Y });
            foreach (var s in Data.Slots) Slots.Add(new Slot(s.Name, FindBone(s.Bone?.Name)));
        }

        public Bone FindBone(string boneName) => boneName == null ? null : Bones.Find(b => b.Name == boneName);
        public Slot FindSlot(string slotName) => slotName == null ? null : Slots.Find(s => s.Name == slotName);

        public void SetSkin(Skin newSkin)
        {
            Skin = newSkin;
            if (newSkin == null) return;
            foreach (var slot in Slots)
                if (slot.Attachment == null) slot.Attachment = newSkin.GetAttachment(slot.Name);
        }

        /// <summary>Each slot shows the attachment its skin gives it.</summary>
        public void SetSlotsToSetupPose()
        {
            foreach (var slot in Slots) slot.Attachment = Skin?.GetAttachment(slot.Name);
        }

        /// <summary>Bounds of the bounding-box attachments shown, in skeleton space; all zero when none is shown.</summary>
        public void GetBounds(out float x, out float y, out float width, out float height, ref float[] vertexBuffer)
        {
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (var slot in Slots)
            {
                if (!(slot.Attachment is BoundingBoxAttachment box) || box.Vertices == null) continue;
                int n = box.Vertices.Length;
                if (vertexBuffer == null || vertexBuffer.Length < n) vertexBuffer = new float[n];
                float bx = slot.Bone?.X ?? 0f, by = slot.Bone?.Y ?? 0f;
                for (int i = 0; i + 1 < n; i += 2)
                {
                    float vx = box.Vertices[i] + bx, vy = box.Vertices[i + 1] + by;
                    vertexBuffer[i] = vx; vertexBuffer[i + 1] = vy;
                    minX = Math.Min(minX, vx); maxX = Math.Max(maxX, vx);
                    minY = Math.Min(minY, vy); maxY = Math.Max(maxY, vy);
                }
            }
            if (minX > maxX) { x = y = width = height = 0f; return; }
            x = minX; y = minY; width = maxX - minX; height = maxY - minY;
        }
    }

    public class Bone
    {
        public string Name { get; }
        public float X { get; set; }
        public float Y { get; set; }
        public Bone(string name) { Name = name; }
    }

    public class Slot
    {
        public string Name { get; }
        public Bone Bone { get; }
        public Attachment Attachment { get; set; }
        public Slot(string name, Bone bone) { Name = name; Bone = bone; }
    }

    public class Attachment
    {
        public string Name { get; }
        public Attachment(string name) { Name = name; }
    }

    /// <summary>A polygon (x, y pairs relative to its slot's bone) used for hit areas.</summary>
    public class BoundingBoxAttachment : Attachment
    {
        public float[] Vertices { get; set; }
        public BoundingBoxAttachment(string name) : base(name) { }
    }

    /// <summary>Attachments by slot name.</summary>
    public class Skin
    {
        readonly Dictionary<string, Attachment> attachments = new Dictionary<string, Attachment>();
        public string Name { get; }
        public Skin(string name) { Name = name ?? throw new ArgumentNullException(nameof(name)); }

        public void SetAttachment(string slotName, Attachment attachment) => attachments[slotName] = attachment;
        public Attachment GetAttachment(string slotName) => slotName != null && attachments.TryGetValue(slotName, out var a) ? a : null;

        /// <summary>Adds all of another skin's attachments to this one (the other's win).</summary>
        public void AddSkin(Skin skin)
        {
            if (skin == null) throw new ArgumentNullException(nameof(skin));
            foreach (var kv in skin.attachments) attachments[kv.Key] = kv.Value;
        }
    }

    public class Animation
    {
        public string Name { get; }
        public float Duration { get; set; }
        public Animation(string name, float duration) { Name = name; Duration = duration; }
    }

    public class EventData
    {
        public string Name { get; }
        public EventData(string name) { Name = name; }
    }

    /// <summary>A user event keyed on an animation's timeline.</summary>
    public class Event
    {
        public EventData Data { get; }
        public float Time { get; }
        public Event(float time, EventData data) { Time = time; Data = data; }
    }
}
