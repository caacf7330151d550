using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace NetAdapters {
	/// <summary>
	/// Sizes a field for CustomMarshaler: SizeConst for a fixed-length string (in characters) or
	/// byte array, SizeField for an array of rows whose count is held by the named field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class CustomMarshalAsAttribute : Attribute {
		public int SizeConst;
		public string SizeField;
	}

	/// <summary>
	/// Base for classes that mirror a native structure held in a byte buffer. Deserialize fills the
	/// public fields from data in declaration order: 32-bit numbers, fixed-length strings and byte
	/// arrays, and arrays of nested rows sized by another field.
	/// </summary>
	public abstract class CustomMarshaler {
		protected byte[] data;

		public byte[] ByteArray {
			get { return data; }
		}

		public void Deserialize() {
			int offset = 0;
			Deserialize(data, ref offset);
		}

		/// <summary>
		/// The size in bytes of the structure as its fields stand now (a row array counts as many
		/// rows as its size field says).
		/// </summary>
		public int GetSize() {
			int size = 0;
			foreach (FieldInfo field in getFields()) {
				CustomMarshalAsAttribute attr = getAttribute(field);
				if (field.FieldType == typeof(string)) {
					size += attr.SizeConst * charSize();
				} else if (field.FieldType == typeof(byte[])) {
					size += attr.SizeConst;
				} else if (field.FieldType.IsArray) {
					int count = Convert.ToInt32(GetType().GetField(attr.SizeField).GetValue(this));
					size += count * ((CustomMarshaler)Activator.CreateInstance(field.FieldType.GetElementType())).GetSize();
				} else {
					size += Marshal.SizeOf(field.FieldType);
				}
			}
			return size;
		}

		private void Deserialize(byte[] buffer, ref int offset) {
			foreach (FieldInfo field in getFields()) {
				CustomMarshalAsAttribute attr = getAttribute(field);
				Type type = field.FieldType;
				if (type == typeof(string)) {
					int length = attr.SizeConst * charSize();
					string s = (charSize() == 2 ? Encoding.Unicode : Encoding.ASCII).GetString(buffer, offset, length);
					int end = s.IndexOf('\0');
					field.SetValue(this, end >= 0 ? s.Substring(0, end) : s);
					offset += length;
				} else if (type == typeof(byte[])) {
					byte[] bytes = new byte[attr.SizeConst];
					Array.Copy(buffer, offset, bytes, 0, bytes.Length);
					field.SetValue(this, bytes);
					offset += bytes.Length;
				} else if (type.IsArray) {
					int count = Convert.ToInt32(GetType().GetField(attr.SizeField).GetValue(this));
					Array rows = Array.CreateInstance(type.GetElementType(), count);
					for (int i = 0; i < count; i++) {
						CustomMarshaler row = (CustomMarshaler)Activator.CreateInstance(type.GetElementType());
						row.Deserialize(buffer, ref offset);
						rows.SetValue(row, i);
					}
					field.SetValue(this, rows);
				} else if (type == typeof(int)) {
					field.SetValue(this, BitConverter.ToInt32(buffer, offset));
					offset += 4;
				} else if (type == typeof(uint)) {
					field.SetValue(this, BitConverter.ToUInt32(buffer, offset));
					offset += 4;
				} else {
					throw new NotSupportedException("CustomMarshaler cannot read a field of type " + type);
				}
			}
		}

		private FieldInfo[] getFields() {
			FieldInfo[] fields = GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
			Array.Sort(fields, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
			return fields;
		}

		private static CustomMarshalAsAttribute getAttribute(FieldInfo field) {
			return (CustomMarshalAsAttribute)Attribute.GetCustomAttribute(field, typeof(CustomMarshalAsAttribute));
		}

		private int charSize() {
			StructLayoutAttribute layout = GetType().StructLayoutAttribute;
			return (layout != null && layout.CharSet == CharSet.Unicode) ? 2 : 1;
		}
	}
}
