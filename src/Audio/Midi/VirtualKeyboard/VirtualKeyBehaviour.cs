/*
 * A single clickable key sprite that shows pressed and highlighted states and raises events with
 * its note name on mouse down and up.
 */
using Lib.Behaviours;
using Veldetro.Core.Sounds.Notes;
using UnityEngine;
using UnityEngine.Events;

namespace Audio.Midi.VirtualKeyboard
{
    /// <summary>
    /// Both components are required because Awake caches them and the setters and mouse callbacks
    /// depend on them.
    /// </summary>
    [RequireComponent(typeof(SpriteRenderer))]
    [RequireComponent(typeof(BoxCollider2D))]
    public class VirtualKeyBehaviour : TuneBehaviour
    {
        public NoteName note;

        public ushort OctaveNum { get; set; }

        /// <summary>
        /// Combines the serialized note with the octave assigned at runtime by the keyboard.
        /// </summary>
        public NotePitch Pitch => NotePitch.FromNoteName(note, OctaveNum);

        private bool _isHighlighted;
        public bool IsHighlighted
        {
            get => _isHighlighted;
            set
            {
                _isHighlighted = value;
                // Setting this before Awake has cached the renderer would fail, because the
                // renderer is used directly.
                _spriteRenderer.color = value ? Color.yellow : Color.white;
            }
        }

        private bool _isPressed;
        public bool IsPressed
        {
            get => _isPressed;
            set
            {
                _isPressed = value;
                _spriteRenderer.sprite = value? _pressedNoteSprite : _releasedNoteSprite;
            }
        }

        public bool IsInteractable
        {
            get => _collider.enabled;
            // Disabling the collider also stops the mouse-down and mouse-up callbacks, which need
            // a collider.
            set => _collider.enabled = value;
        }

        [SerializeField] private Sprite _pressedNoteSprite;
        [SerializeField] private Sprite _releasedNoteSprite;

        private SpriteRenderer _spriteRenderer;
        private BoxCollider2D _collider;

        /// <summary>
        /// Both events carry only the note name, without the octave.
        /// </summary>
        public readonly UnityEvent<NoteName> Pressed = new();
        public readonly UnityEvent<NoteName> Released = new();

        private void Awake()
        {
            _spriteRenderer = GetComponent<SpriteRenderer>();
            _collider = GetComponent<BoxCollider2D>();
        }

        private void OnMouseDown()
        {
            Pressed.Invoke(note);
        }

        private void OnMouseUp()
        {
            Released.Invoke(note);
        }
    }
}
