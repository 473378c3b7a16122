/*
 * Holds low-level helpers that read raw memory as fixed layouts, plus numeric routines for
 * polynomial root work. Complex values are two adjacent doubles (real then imaginary). Error codes
 * and conditions are an int value followed at byte offset 4 by a category pointer, and strings
 * keep their size at byte 16 and capacity at byte 20. Polynomial routines take arrays of n + 1
 * coefficients: the evaluators, start radius and deflation treat index 0 as the leading
 * coefficient, while the multiply and transform routines treat index i as the coefficient of x^i.
 * EvaluateComplexHorner exchanges its point, flag and results with callers only through static
 * fields.
 */
using System;

internal partial class Module1
{
  internal static double hypot(double x, double y)
  {
    return _hypot(x, y);
  }

  /// <summary>
  /// Delegates to PowInt, which multiplies once per set exponent bit and squares between bits.
  /// </summary>
  internal static double pow(double _X, int _Y)
  {
    return PowInt(_X, _Y);
  }

  /// <summary>
  /// Returns target so the call can be chained like an assignment; the copy itself is done by
  /// __ExceptionPtrCopy.
  /// </summary>
  internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* target, std.exception_ptr* source)
  {
    __ExceptionPtrCopy(target, source);
    return target;
  }

  /// <summary>
  /// Placement form: size is ignored and the caller's buffer is handed back, so no memory is
  /// allocated here.
  /// </summary>
  internal static unsafe void* @new(uint size, void* where)
  {
    return where;
  }

  /// <summary>
  /// Matches the placement form above; nothing was allocated, so nothing is released.
  /// </summary>
  internal static unsafe void delete(void* pointer, void* place)
  {
  }

  /// <summary>
  /// Counts bytes up to, not including, the zero terminator, so "ab" gives 2. The early return
  /// covers the empty string, and the do-while starts past the first byte because that byte is
  /// known to be nonzero.
  /// </summary>
  internal static unsafe uint CharLength(sbyte* text)
  {
    if (*text == 0)
    {
      return 0u;
    }
    sbyte* end = text;
    do
    {
      end++;
    } while (*end != 0);
    return (uint)(end - text);
  }

  /// <summary>
  /// memmove lets source and destination overlap; a zero count returns destination without touching
  /// memory.
  /// </summary>
  internal static unsafe sbyte* CopyChars(sbyte* destination, sbyte* source, uint count)
  {
    if (count == 0u)
    {
      return destination;
    }
    return (sbyte*)memmove(destination, source, count);
  }

  internal static unsafe void AssignChar(sbyte* left, sbyte* right)
  {
    *left = *right;
  }

  /// <summary>
  /// Copies the first 32-bit word of parent into the iterator's first word; a null parent leaves
  /// the iterator unchanged.
  /// </summary>
  internal static unsafe void AdoptContainer(std._Iterator_base12* iterator, std._Container_base12* parent)
  {
    if (parent != null)
    {
      *(int*)iterator = *(int*)parent;
    }
  }

  /// <summary>
  /// Nothing is copied between the allocators; target is returned so the call can be chained.
  /// </summary>
  internal static unsafe std.allocator_char_rebound* AssignNoop(std.allocator_char_rebound* target, std.allocator_char_rebound* source)
  {
    return target;
  }

  internal static unsafe std.allocator_wchar_t* AssignNoop(std.allocator_wchar_t* target, std.allocator_wchar_t* source)
  {
    return target;
  }

  /// <summary>
  /// Passes the error to bug as its exception base; the other destroy helpers below do the same for
  /// their own types.
  /// </summary>
  internal static unsafe void DestroyRuntimeError(std.runtime_error* error)
  {
    bug((std.exception*)error);
  }

  /// <summary>
  /// Categories are compared by address, so two distinct category objects never compare equal,
  /// whatever they describe.
  /// </summary>
  internal static unsafe bool CategoryEquals(std.error_category* left, std.error_category* right)
  {
    return left == right;
  }

  internal static unsafe int ErrorCodeValue(std.error_code* code)
  {
    return *(int*)code;
  }

  /// <summary>
  /// The category pointer sits at byte offset 4, right after the int value that ErrorCodeValue
  /// reads.
  /// </summary>
  internal static unsafe std.error_category* ErrorCodeCategory(std.error_code* code)
  {
    return *(std.error_category**)((byte*)code + 4);
  }

  /// <summary>
  /// Writes the layout that the value and category readers expect: the value at offset 0 and the
  /// category pointer at offset 4.
  /// </summary>
  internal static unsafe std.error_condition* InitErrorCondition(std.error_condition* condition, int value, std.error_category* category)
  {
    *(int*)condition = value;
    *(std.error_category**)((byte*)condition + 4) = category;
    return condition;
  }

  internal static unsafe int ErrorConditionValue(std.error_condition* condition)
  {
    return *(int*)condition;
  }

  internal static unsafe std.error_category* ErrorConditionCategory(std.error_condition* condition)
  {
    return *(std.error_category**)((byte*)condition + 4);
  }

  /// <summary>
  /// Compares the category slot as a 32-bit int first, then the values; both must match for true.
  /// </summary>
  internal static unsafe bool ErrorConditionEquals(std.error_condition* left, std.error_condition* right)
  {
    return *(int*)((byte*)left + 4) == *(int*)((byte*)right + 4) && *(int*)left == *(int*)right;
  }

  /// <summary>
  /// Builds the condition in the caller's result buffer from the given category and an unchanged
  /// value, then returns that buffer.
  /// </summary>
  internal static unsafe std.error_condition* DefaultErrorCondition(std.error_category* category, std.error_condition* result, int errorValue)
  {
    *(int*)result = errorValue;
    *(std.error_category**)((byte*)result + 4) = category;
    return result;
  }

  /// <summary>
  /// True only when code carries this exact category (by address) and its value equals errorValue.
  /// </summary>
  internal static unsafe bool CategoryEquivalent(std.error_category* category, std.error_code* code, int errorValue)
  {
    return category == *(std.error_category**)((byte*)code + 4) && *(int*)code == errorValue;
  }

  internal static unsafe void DestroySystemErrorBase(std._System_error* error)
  {
    bug((std.exception*)error);
  }

  internal static unsafe void DestroySystemError(std.system_error* error)
  {
    bug((std.exception*)error);
  }

  internal static unsafe void DestroyIosFailure(std.ios_base.failure* error)
  {
    bug((std.exception*)error);
  }

  /// <summary>
  /// ldexp gives _Left * 2^_Exponent; for example, 3 and 4 give 48.
  /// </summary>
  internal static double ScaleByPowerOfTwo(double _Left, int _Exponent)
  {
    return ldexp(_Left, _Exponent);
  }

  internal static double SquareRoot(double _Left)
  {
    return Math.Sqrt(_Left);
  }

  /// <summary>
  /// Reads both parts through pointers, stores them as doubles 0 and 1 of the complex, and returns
  /// it for chaining.
  /// </summary>
  internal static unsafe std.complex_double* InitComplex(std.complex_double* complex, double* realValue, double* imagValue)
  {
    double* value = (double*)complex;
    value[0] = *realValue;
    value[1] = *imagValue;
    return complex;
  }

  /// <summary>
  /// The imaginary part is forced to zero, so 5 becomes 5 + 0i.
  /// </summary>
  internal static unsafe std.complex_double* InitComplexReal(std.complex_double* complex, double* realValue)
  {
    double* value = (double*)complex;
    value[0] = *realValue;
    value[1] = 0d;
    return complex;
  }

  /// <summary>
  /// Adds part by part in place and returns left, as += does.
  /// </summary>
  internal static unsafe std.complex_double* ComplexAddAssign(std.complex_double* left, std.complex_double* right)
  {
    double* l = (double*)left;
    double* r = (double*)right;
    l[0] = r[0] + l[0];
    l[1] = r[1] + l[1];
    return left;
  }

  internal static unsafe std.complex_double* ComplexSubtractAssign(std.complex_double* left, std.complex_double* right)
  {
    double* l = (double*)left;
    double* r = (double*)right;
    l[0] = l[0] - r[0];
    l[1] = l[1] - r[1];
    return left;
  }

  /// <summary>
  /// The multiplication is done by ComplexMultiply on the base view of left; left is then returned
  /// for chaining.
  /// </summary>
  internal static unsafe std.complex_double* ComplexMultiplyAssign(std.complex_double* left, std.complex_double* right)
  {
    ComplexMultiply((std._Complex_base_double*)left, right);
    return left;
  }

  internal static unsafe std.complex_double* ComplexDivideAssign(std.complex_double* left, std.complex_double* right)
  {
    ComplexBaseDivide((std._Complex_base_double*)left, right);
    return left;
  }

  /// <summary>
  /// Tests whether point i lies above the chord from il to ir. With il &lt; i &lt; ir, the
  /// cross-multiplied form is the same as asking for left slope &gt; right slope + 0.4 / ((i -
  /// il)(ir - i)), with no division. Example: a[0]=0, a[1]=2, a[2]=1 with il=0, i=1, ir=2 gives 2 *
  /// 1 = 2 &gt; (1 - 2) * 1 + 0.4 = -0.6, so true.
  /// </summary>
  internal static unsafe bool IsConvexAt(int n, double* a, int il, int i, int ir)
  {
    double middle = a[i];
    return (middle - a[il]) * (ir - i) > (a[ir] - middle) * (i - il) + 0.4;
  }

  /// <summary>
  /// Walks left from i - 1 to the nearest index whose flag in h is true and stores it in *il. If no
  /// such index exists, or i is 0, *il ends at -1 and h is never read below index 0.
  /// </summary>
  internal static unsafe void FindLeftHullPoint(int n, bool* h, int i, int* il)
  {
    int left = i - 1;
    *il = left;
    if (left >= 0)
    {
      int index = left;
      while (!h[index])
      {
        *il = *il - 1;
        index = *il;
        if (index < 0)
        {
          break;
        }
      }
    }
  }

  /// <summary>
  /// Mirror of FindLeftHullPoint: walks right from i + 1 to the nearest flagged index, reading h
  /// only up to index n. If none is found, *ir ends at n + 1.
  /// </summary>
  internal static unsafe void FindRightHullPoint(int n, bool* h, int i, int* ir)
  {
    int right = i + 1;
    *ir = right;
    if (right <= n)
    {
      int index = right;
      while (!h[index])
      {
        *ir = *ir + 1;
        index = *ir;
        if (index > n)
        {
          break;
        }
      }
    }
  }

  internal static unsafe void InitComplexZero(std.complex_double* complex)
  {
    double* value = (double*)complex;
    value[0] = 0d;
    value[1] = 0d;
  }

  /// <summary>
  /// Zeroes the size (offset 16) and capacity (offset 20) so StringTidy starts from an empty state.
  /// StringAssign then gets position 0 and uint.MaxValue as the count for source.
  /// </summary>
  internal static unsafe std.basic_string_char* InitString(std.basic_string_char* target, std.basic_string_char* source)
  {
    *(int*)((byte*)target + 16) = 0;
    *(int*)((byte*)target + 20) = 0;
    StringTidy(target, false, 0u);
    StringAssign(target, source, 0u, uint.MaxValue);
    return target;
  }

  /// <summary>
  /// Starts the same way as the copy form; the length passed to StringAssign comes from CharLength,
  /// so text must be zero-terminated.
  /// </summary>
  internal static unsafe std.basic_string_char* InitString(std.basic_string_char* target, sbyte* text)
  {
    *(int*)((byte*)target + 16) = 0;
    *(int*)((byte*)target + 20) = 0;
    StringTidy(target, false, 0u);
    StringAssign(target, text, CharLength(text));
    return target;
  }

  /// <summary>
  /// Calls StringTidy with true, where the initializers above pass false.
  /// </summary>
  internal static unsafe void DestroyString(std.basic_string_char* text)
  {
    StringTidy(text, true, 0u);
  }

  internal static unsafe std._Complex_base_double* InitComplexBase(std._Complex_base_double* complex, double* realValue, double* imagValue)
  {
    double* value = (double*)complex;
    value[0] = *realValue;
    value[1] = *imagValue;
    return complex;
  }

  internal static unsafe double RealPart(std._Complex_base_double* complex)
  {
    return ((double*)complex)[0];
  }

  internal static unsafe double ImagPart(std._Complex_base_double* complex)
  {
    return ((double*)complex)[1];
  }

  /// <summary>
  /// The length comes from CharLength, so text must be zero-terminated.
  /// </summary>
  internal static unsafe std.basic_string_char* AssignString(std.basic_string_char* target, sbyte* text)
  {
    return StringAssign(target, text, CharLength(text));
  }

  /// <summary>
  /// The size is the int stored at byte offset 16.
  /// </summary>
  internal static unsafe uint StringSize(std.basic_string_char* text)
  {
    return (uint)*(int*)((byte*)text + 16);
  }

  internal static unsafe std.allocator_char* InitAllocator(std.allocator_char* allocator)
  {
    return allocator;
  }

  /// <summary>
  /// Only size and capacity are zeroed; the first 16 bytes are left as they were.
  /// </summary>
  internal static unsafe std._String_val_char* InitStringVal(std._String_val_char* value, std.allocator_char* allocator)
  {
    *(int*)((byte*)value + 16) = 0;
    *(int*)((byte*)value + 20) = 0;
    return value;
  }

  internal static unsafe std.allocator_char_of_string* GetStringAllocator(std._String_val_char* value, std.allocator_char_of_string* result)
  {
    return result;
  }

  internal static unsafe std.allocator_char_of_string* SelectAllocatorOnCopy(std.allocator_char_of_string* allocator, std.allocator_char_of_string* result)
  {
    return result;
  }

  /// <summary>
  /// Picks the live character buffer from the capacity at offset 20: 16 or more means the first
  /// field points to the data, otherwise the characters sit inline at the start of the object.
  /// Returns true only for a non-null _Ptr in [data, data + size); with size 5, data + 5 is
  /// outside.
  /// </summary>
  internal static unsafe bool IsInside(std.basic_string_char* text, sbyte* _Ptr)
  {
    if (_Ptr != null)
    {
      uint capacity = (uint)*(int*)((byte*)text + 20);
      sbyte* data = 16u <= capacity ? *(sbyte**)text : (sbyte*)text;
      if (_Ptr >= data && data + *(int*)((byte*)text + 16) > _Ptr)
      {
        return true;
      }
    }
    return false;
  }

  internal static unsafe std.allocator_char_of_string* InitCharAllocator(std.allocator_char_of_string* allocator)
  {
    return allocator;
  }

  internal static unsafe std.allocator_char_of_string* InitCharAllocator(std.allocator_char_of_string* allocator, std.allocator_char* other)
  {
    return allocator;
  }

  /// <summary>
  /// The count is not used; the block is released with delete.
  /// </summary>
  internal static unsafe void DeallocateChars(std.allocator_char_of_string* allocator, sbyte* _Ptr, uint _Count)
  {
    delete(_Ptr);
  }

  internal static unsafe std.allocator_char* InitAllocatorFrom(std.allocator_char* allocator, std.allocator_char* other)
  {
    return allocator;
  }

  internal static unsafe std._String_val_char_base* InitStringValueBase(std._String_val_char_base* value)
  {
    *(int*)((byte*)value + 16) = 0;
    *(int*)((byte*)value + 20) = 0;
    return value;
  }

  /// <summary>
  /// Fixed limit of uint.MaxValue - 1, whatever string is passed.
  /// </summary>
  internal static unsafe uint StringMaxSize(std.basic_string_char* text)
  {
    return 4294967294u;
  }

  internal static unsafe std.allocator_char* SelectAllocatorCopy(std.allocator_char* allocator, std.allocator_char* result)
  {
    return result;
  }

  internal static unsafe std.allocator_char* AssignAllocator(std.allocator_char* allocator, std.allocator_char* other)
  {
    return allocator;
  }

  internal static unsafe void DeallocateAllocator(std.allocator_char* allocator, sbyte* _Ptr, uint _Count)
  {
    delete(_Ptr);
  }

  internal static unsafe sbyte* AllocateChars(std.allocator_char_of_string* allocator, uint _Count)
  {
    void* memory = null;
    if (_Count != 0u)
    {
      memory = @new(_Count);
      if (memory == null)
      {
        buh();
        return null;
      }
    }
    return (sbyte*)memory;
  }

  internal static unsafe uint CharAllocatorMaxSize(std.allocator_char_of_string* allocator)
  {
    return uint.MaxValue;
  }

  /// <summary>
  /// Same allocation path as AllocateChars, for the other allocator type.
  /// </summary>
  internal static unsafe sbyte* AllocateWithAllocator(std.allocator_char* allocator, uint _Count)
  {
    void* memory = null;
    if (_Count != 0u)
    {
      memory = @new(_Count);
      if (memory == null)
      {
        buh();
        return null;
      }
    }
    return (sbyte*)memory;
  }

  internal static unsafe uint AllocatorTraitsMaxSize(std.allocator_char* _Al)
  {
    return uint.MaxValue;
  }

  internal static unsafe uint AllocatorMaxSize(std.allocator_char* allocator)
  {
    return uint.MaxValue;
  }

  /// <summary>
  /// Binary exponentiation on |_Y|: each pass multiplies in _X when the low bit is set, then
  /// squares _X for the next bit. For 3^5, bits 101 give result 3, then 3 * 81 = 243. A negative
  /// exponent returns the reciprocal, so a zero base with a negative exponent gives infinity; _Y =
  /// 0 returns 1.
  /// </summary>
  internal static double PowInt(double _X, int _Y)
  {
    // In unchecked code, negating int.MinValue wraps back to int.MinValue, and the cast still
    // yields 2147483648, its true magnitude.
    uint exponent = _Y >= 0 ? (uint)_Y : (uint)(-_Y);
    double result = 1d;
    while (true)
    {
      if ((exponent & 1u) != 0u)
      {
        result = result * _X;
      }
      exponent = exponent >> 1;
      if (exponent == 0u)
      {
        break;
      }
      // Squaring is skipped after the last bit, so _X is never squared past what the result needs
      // and cannot overflow early.
      _X = _X * _X;
    }
    return _Y < 0 ? 1d / result : result;
  }

  /// <summary>
  /// Same as ComplexAddAssign, but with no return value.
  /// </summary>
  internal static unsafe void ComplexAdd(std._Complex_base_double* left, std.complex_double* _Right)
  {
    double* l = (double*)left;
    double* r = (double*)_Right;
    l[0] = r[0] + l[0];
    l[1] = r[1] + l[1];
  }

  internal static unsafe void ComplexSubtract(std._Complex_base_double* left, std.complex_double* _Right)
  {
    double* l = (double*)left;
    double* r = (double*)_Right;
    l[0] = l[0] - r[0];
    l[1] = l[1] - r[1];
  }

  /// <summary>
  /// Both operands are read into locals before any write, so left and right may be the same
  /// complex, as when squaring. Example: (1 + 2i)(3 + 4i) gives real 3 - 8 = -5 and imaginary 6 + 4
  /// = 10.
  /// </summary>
  internal static unsafe void ComplexMultiply(std._Complex_base_double* left, std.complex_double* _Right)
  {
    double* l = (double*)left;
    double* r = (double*)_Right;
    double rightRe = r[0];
    double rightIm = r[1];
    double leftRe = l[0];
    double leftIm = l[1];
    double productRe = leftRe * rightRe - leftIm * rightIm;
    l[1] = leftIm * rightRe + leftRe * rightIm;
    l[0] = productRe;
  }

  /// <summary>
  /// Squared magnitude with no square root: 3 + 4i gives 25.
  /// </summary>
  internal static unsafe double ComplexNorm(std.complex_double* _Left)
  {
    double* value = (double*)_Left;
    double im = value[1];
    double re = value[0];
    return re * re + im * im;
  }

  internal static unsafe bool ComplexNotEquals(std.complex_double* _Left, std.complex_double* _Right)
  {
    return !ComplexEquals(_Left, _Right);
  }

  internal static unsafe std.complex_double* ComplexNegate(std.complex_double* result, std.complex_double* _Left)
  {
    double* target = (double*)result;
    double* value = (double*)_Left;
    target[0] = -value[0];
    target[1] = -value[1];
    return result;
  }

  /// <summary>
  /// Compares both parts exactly: a NaN part makes the values unequal, and 0 and -0 compare equal.
  /// </summary>
  internal static unsafe bool ComplexEquals(std.complex_double* _Left, std.complex_double* _Right)
  {
    double* l = (double*)_Left;
    double* r = (double*)_Right;
    return l[0] == r[0] && l[1] == r[1];
  }

  /// <summary>
  /// Stores the pointer value into the slot only when the slot is non-null; the allocator is not
  /// used.
  /// </summary>
  internal static unsafe void ConstructPointer(std.allocator_char_of_string* allocator, sbyte** _Ptr, sbyte** value)
  {
    if (_Ptr != null)
    {
      *_Ptr = *value;
    }
  }

  internal static unsafe void DestroyPointer(std.allocator_char_of_string* allocator, sbyte** _Ptr)
  {
  }

  internal static unsafe sbyte* ForwardChars(sbyte* _Val)
  {
    return _Val;
  }

  /// <summary>
  /// Same allocation path as AllocateChars; hint is not used.
  /// </summary>
  internal static unsafe sbyte* AllocateCharsHint(uint _Count, sbyte* hint)
  {
    void* memory = null;
    if (_Count != 0u)
    {
      memory = @new(_Count);
      if (memory == null)
      {
        buh();
        return null;
      }
    }
    return (sbyte*)memory;
  }

  internal static unsafe double ComplexReal(std.complex_double* _Left)
  {
    return ((double*)_Left)[0];
  }

  internal static unsafe double ComplexImag(std.complex_double* _Left)
  {
    return ((double*)_Left)[1];
  }

  internal static unsafe sbyte** ForwardPointer(sbyte** _Arg)
  {
    return _Arg;
  }

  internal static unsafe void TraitsConstruct(std.allocator_char* _Al, sbyte** _Ptr, sbyte** value)
  {
    if (_Ptr != null)
    {
      *_Ptr = *value;
    }
  }

  internal static unsafe void TraitsDestroy(std.allocator_char* _Al, sbyte** _Ptr)
  {
  }

  internal static unsafe void AllocatorConstruct(std.allocator_char* allocator, sbyte** _Ptr, sbyte** value)
  {
    if (_Ptr != null)
    {
      *_Ptr = *value;
    }
  }

  internal static unsafe void AllocatorDestroy(std.allocator_char* allocator, sbyte** _Ptr)
  {
  }

  /// <summary>
  /// Synthetic division by x^2 + p x + q with a[0] leading. The loop forms b_i = a[i] - p b_(i-1) -
  /// q b_(i-2) for i = 0..n-1, and runs the same recurrence on the b values to get c_i up to i = n
  /// - 3. The outputs are b_(n-1), a[n] - q b_(n-2), c_(n-3) and b_(n-2) - q c_(n-4). Example: n =
  /// 2, a = {1, 3, 2}, p = 3, q = 2 gives b0 = 1 and b1 = 0, so the first two outputs are 0 and 2 -
  /// 2 = 0.
  /// </summary>
  internal static unsafe void EvaluatePhi(int n, double* a, double p, double q, double* Phi_0, double* Phi_Prime_0, double* Phi_Second_0, double* Phi_Third_0)
  {
    double previous = 0d;
    double current = 0d;
    double value = 0d;
    double derivative = 0d;
    double derivativeCurrent = 0d;
    double derivativePrevious = 0d;
    // This is the last b that feeds the c recurrence. For n < 3 it is negative, so the c values
    // stay 0 and the third output is 0.
    int lastDerivative = n - 3;
    for (int i = 0; i <= n - 1; i++)
    {
      value = a[i] - current * p - previous * q;
      previous = current;
      current = value;
      if (i <= lastDerivative)
      {
        derivative = value - derivativeCurrent * p - derivativePrevious * q;
        derivativePrevious = derivativeCurrent;
        derivativeCurrent = derivative;
      }
    }
    *Phi_0 = value;
    *Phi_Prime_0 = a[n] - previous * q;
    *Phi_Second_0 = derivative;
    *Phi_Third_0 = previous - derivativePrevious * q;
  }

  /// <summary>
  /// Runs the same b recurrence as EvaluatePhi, alongside a running bound e_i = 2 eps |b_i| + 3 |p|
  /// e_(i-1) + 2 |q| e_(i-2). Only the bounds are returned: e_(n-1) for the first output, and eps
  /// |a[n]| + 2 |q| e_(n-2) for the second.
  /// </summary>
  internal static unsafe void EvaluatePhiError(int n, double* a, double p, double q, double* Phi_0_Error, double* Phi_Prime_0_Error)
  {
    double current = 0d;
    double previous = 0d;
    double errorCurrent = 0d;
    double errorPrevious = 0d;
    double error = 0d;
    // eps is 2^-52, the spacing of doubles just above 1, computed by PowInt as the reciprocal of
    // 2^52.
    double epsilon = PowInt(2d, -52);
    double absP = Math.Abs(p);
    double absQ = Math.Abs(q);
    for (int i = 0; i <= n - 1; i++)
    {
      double value = a[i] - current * p - previous * q;
      previous = current;
      current = value;
      error = Math.Abs(value) * 2d * epsilon + absP * errorCurrent * 3d + absQ * errorPrevious * 2d;
      errorPrevious = errorCurrent;
      errorCurrent = error;
    }
    *Phi_0_Error = error;
    *Phi_Prime_0_Error = Math.Abs(a[n]) * epsilon + Math.Abs(q) * errorPrevious * 2d;
  }

  /// <summary>
  /// Returns the smallest of (|a[n]| / |a[i]|)^(1/(n - i)), taken over i = 0 and every nonzero a[i]
  /// with 1 &lt;= i &lt; n, computed through logarithms. Example: a = {1, 0, -4}, n = 2: i = 0
  /// gives (4/1)^(1/2) = 2 and the zero middle term is skipped, so 2 is returned. Because
  /// Math.Log(0) is negative infinity, a zero a[0] makes the first candidate infinite, and a zero
  /// a[n] with nonzero a[0] gives 0.
  /// </summary>
  internal static unsafe double startpoint(int n, double* a)
  {
    double logLeading = Math.Log(Math.Abs(a[n]));
    double radius = Math.Exp((logLeading - Math.Log(Math.Abs(a[0]))) / n);
    // power tracks n - i, the exponent gap between a[i] and a[n].
    int power = n - 1;
    for (int i = 1; i < n; i++)
    {
      double coefficient = a[i];
      if (coefficient != 0d)
      {
        double candidate = Math.Exp((logLeading - Math.Log(Math.Abs(coefficient))) / power);
        if (candidate < radius)
        {
          radius = candidate;
        }
      }
      power = power - 1;
    }
    return radius;
  }

  /// <summary>
  /// In-place synthetic division by (t - x) with a[0] leading: a[0..n-1] become the quotient, a[n]
  /// is left unchanged and the remainder is not kept. Returns the new degree. Example: a = {1, -3,
  /// 2}, x = 1 turns a into {1, -2, 2}, the quotient t - 2, and returns 1.
  /// </summary>
  internal static unsafe int realdeflation(int n, double* a, double x)
  {
    double value = 0d;
    for (int i = 0; i < n; i++)
    {
      value = value * x + a[i];
      a[i] = value;
    }
    return n - 1;
  }

  /// <summary>
  /// EvaluateComplexHorner's multiplier (the point) in, the value and derivative out;
  /// ComplexHornerRootTest asks for the error test and holds its outcome.
  /// </summary>
  internal static double ComplexHornerPointRe, ComplexHornerPointIm, ComplexHornerValueRe, ComplexHornerValueIm, ComplexHornerDerivativeRe, ComplexHornerDerivativeIm;
  /// <summary>
  /// A failed test writes 0 here, and 0 turns the test off, so callers that want the test must set
  /// this nonzero again before each call.
  /// </summary>
  internal static int ComplexHornerRootTest;

  /// <summary>
  /// Complex Horner evaluation of Pu + i Pv, coefficient 0 first, using the multiplier
  /// ComplexHornerPoint. The value goes to ComplexHornerValue and the derivative accumulation to
  /// ComplexHornerDerivative (Re and Im each). The error bound is built only while
  /// ComplexHornerRootTest is nonzero.
  /// </summary>
  internal static unsafe void EvaluateComplexHorner(double* Pu, double* Pv, int n, double tol)
  {
    double valueRe = Pu[0];
    double valueIm = Pv[0];
    // The derivative recurrence d_k = z d_(k-1) + b_k starts from the leading coefficient, so
    // after k = n - 1 it holds P'(z) for n >= 2. For example, n = 2 gives 2 c0 z + c1.
    double derivativeAccRe = valueRe;
    double derivativeAccIm = valueIm;
    // Both error sums start at 1 and change only while the test is on.
    double errorRe = 1d;
    double errorIm = 1d;
    double absRe = Math.Abs(ComplexHornerPointRe);
    double absIm = Math.Abs(ComplexHornerPointIm);
    double derivativeRe = 0d;
    double derivativeIm = 0d;
    for (int k = 1; k <= n - 1; k++)
    {
      double coefficientRe = Pu[k];
      double coefficientIm = Pv[k];
      // Multiplies the point by the previous value and adds coefficient k, split into real and
      // imaginary parts. Both parts are computed before valueRe and valueIm are overwritten below.
      double nextRe = ComplexHornerPointRe * valueRe - ComplexHornerPointIm * valueIm + coefficientRe;
      double nextIm = ComplexHornerPointRe * valueIm + ComplexHornerPointIm * valueRe + coefficientIm;
      derivativeRe = ComplexHornerPointRe * derivativeAccRe + nextRe - ComplexHornerPointIm * derivativeAccIm;
      derivativeIm = ComplexHornerPointIm * derivativeAccRe + nextIm + ComplexHornerPointRe * derivativeAccIm;
      if (ComplexHornerRootTest != 0)
      {
        double boundRe = Math.Abs(valueRe) + errorRe;
        double boundIm = Math.Abs(valueIm) + errorIm;
        // The step bound adds the coefficient's size, the previous bounds scaled by the sizes of
        // the point's parts (crossed for the imaginary part) and twice the size of the new value.
        errorRe = Math.Abs(coefficientRe) + (boundIm * absIm + boundRe * absRe) + Math.Abs(nextRe) * 2d;
        errorIm = Math.Abs(coefficientIm) + (boundRe * absIm + boundIm * absRe) + Math.Abs(nextIm) * 2d;
      }
      valueRe = nextRe;
      valueIm = nextIm;
      derivativeAccRe = derivativeRe;
      derivativeAccIm = derivativeIm;
    }
    // The last coefficient only updates the value; the derivative was finished inside the loop.
    double lastRe = Pu[n];
    ComplexHornerValueRe = ComplexHornerPointRe * valueRe - ComplexHornerPointIm * valueIm + lastRe;
    double lastIm = Pv[n];
    ComplexHornerValueIm = ComplexHornerPointRe * valueIm + ComplexHornerPointIm * valueRe + lastIm;
    ComplexHornerDerivativeRe = derivativeRe;
    ComplexHornerDerivativeIm = derivativeIm;
    if (ComplexHornerRootTest != 0)
    {
      // Applies the loop's bound step once more, to the final value.
      double boundRe = Math.Abs(valueRe) + errorRe;
      double boundIm = Math.Abs(valueIm) + errorIm;
      double finalErrorRe = Math.Abs(lastRe) + (boundIm * absIm + boundRe * absRe) + Math.Abs(ComplexHornerValueRe) * 2d;
      double finalErrorIm = Math.Abs(lastIm) + (boundRe * absIm + boundIm * absRe) + Math.Abs(ComplexHornerValueIm) * 2d;
      // The tolerance is widened to tol * (1+tol)^(5n); for n = 2 that is about tol * (1 + 10
      // tol). ComplexHornerRootTest is overwritten with 1 only when both parts of the value lie within that multiple
      // of their bounds.
      double factor = PowInt(tol + 1d, n * 5) * tol;
      ComplexHornerRootTest = Math.Abs(ComplexHornerValueRe) <= factor * finalErrorRe && Math.Abs(ComplexHornerValueIm) <= factor * finalErrorIm ? 1 : 0;
    }
  }

  internal static double cosl(double _X)
  {
    return Math.Cos(_X);
  }

  internal static double sinl(double _X)
  {
    return Math.Sin(_X);
  }

  internal static double cos(double _X)
  {
    return Math.Cos(_X);
  }

  internal static double sin(double _X)
  {
    return Math.Sin(_X);
  }

  /// <summary>
  /// Maps each of the first degree points in place by z -&gt; (z cos t - sin t) / (z sin t + cos
  /// t), with t = angle; t = 0 is the identity and is skipped. The quotient is the numerator times
  /// the conjugate denominator, over the squared size of the denominator. For t = pi/2 the map is
  /// about -1/z, so i stays i and 2 goes to -0.5. A point whose denominator is zero gives
  /// non-finite values.
  /// </summary>
  internal static unsafe void real_conformal(int degree, double* zre, double* zim, double angle)
  {
    if (angle != 0d)
    {
      double cosAngle = Math.Cos(angle);
      double sinAngle = Math.Sin(angle);
      for (int k = 0; k < degree; k++)
      {
        double re = zre[k];
        double im = zim[k];
        double numeratorRe = re * cosAngle - sinAngle;
        double numeratorIm = im * cosAngle;
        double denominatorRe = re * sinAngle + cosAngle;
        double denominatorIm = im * sinAngle;
        double denominator = denominatorIm * denominatorIm + denominatorRe * denominatorRe;
        zre[k] = (denominatorIm * numeratorIm + denominatorRe * numeratorRe) / denominator;
        zim[k] = (denominatorRe * numeratorIm - denominatorIm * numeratorRe) / denominator;
      }
    }
  }

  /// <summary>
  /// Composes three maps on each point in place: a rotation by angle[0], the real_conformal map
  /// with angle[1], then a rotation by angle[2]. Each stage finishes over all points before the
  /// next starts, and angle must hold at least three values. The middle stage runs even when
  /// angle[1] is 0, where it reduces to the identity.
  /// </summary>
  internal static unsafe void conformal(int degree, double* zre, double* zim, double* angle)
  {
    double cosAngle = Math.Cos(angle[0]);
    double sinAngle = Math.Sin(angle[0]);
    for (int k = 0; k < degree; k++)
    {
      double re = zre[k];
      double im = zim[k];
      // The rotated imaginary part goes into a local before zre[k] is overwritten, because both
      // results use the old real part.
      double rotatedIm = re * sinAngle + im * cosAngle;
      zre[k] = re * cosAngle - im * sinAngle;
      zim[k] = rotatedIm;
    }
    cosAngle = Math.Cos(angle[1]);
    sinAngle = Math.Sin(angle[1]);
    for (int k = 0; k < degree; k++)
    {
      double re = zre[k];
      double im = zim[k];
      double numeratorRe = re * cosAngle - sinAngle;
      double numeratorIm = im * cosAngle;
      double denominatorRe = re * sinAngle + cosAngle;
      double denominatorIm = im * sinAngle;
      double denominator = denominatorIm * denominatorIm + denominatorRe * denominatorRe;
      zre[k] = (denominatorIm * numeratorIm + denominatorRe * numeratorRe) / denominator;
      zim[k] = (denominatorRe * numeratorIm - denominatorIm * numeratorRe) / denominator;
    }
    cosAngle = Math.Cos(angle[2]);
    sinAngle = Math.Sin(angle[2]);
    for (int k = 0; k < degree; k++)
    {
      double re = zre[k];
      double im = zim[k];
      double rotatedIm = re * sinAngle + im * cosAngle;
      zre[k] = re * cosAngle - im * sinAngle;
      zim[k] = rotatedIm;
    }
  }

  /// <summary>
  /// Multiplies f in place by a x + b, where f[i] is the coefficient of x^i, so f must have room
  /// for degree + 2 values. The downward loop reads f[i - 1] before that slot changes. Example: f =
  /// {1}, degree 0, a = 2, b = 3 gives f[1] = 2 and f[0] = 3, that is 3 + 2x.
  /// </summary>
  internal static unsafe void real_multiply_1(int degree, double* f, double a, double b)
  {
    // Clears the new top slot so the loop's f[i] * b term adds nothing there.
    f[degree + 1] = 0d;
    for (int i = degree + 1; i >= 1; i--)
    {
      f[i] = f[i - 1] * a + f[i] * b;
    }
    f[0] = f[0] * b;
  }

  /// <summary>
  /// Complex-coefficient version of real_multiply_1 with real a and b, so the real and imaginary
  /// arrays are each updated on their own.
  /// </summary>
  internal static unsafe void multiply_1(int degree, double* fre, double* fim, double a, double b)
  {
    fre[degree + 1] = 0d;
    fim[degree + 1] = 0d;
    for (int i = degree + 1; i >= 1; i--)
    {
      fre[i] = fre[i - 1] * a + fre[i] * b;
      fim[i] = fim[i] * b + a * fim[i - 1];
    }
    fre[0] = fre[0] * b;
    fim[0] = fim[0] * b;
  }

  /// <summary>
  /// Replaces f by the sum over k of f[k] (a[0] x + a[1])^k (a[2] x + a[3])^(degree - k), which is
  /// (a[2] x + a[3])^degree times f at (a[0] x + a[1]) / (a[2] x + a[3]). Working down from the top
  /// coefficient, each step multiplies the result by a[0] x + a[1], raises the power of a[2] x +
  /// a[3] by one and adds the next coefficient times that power. Example: degree 1 gives {f1 a1 +
  /// f0 a3, f1 a0 + f0 a2}.
  /// </summary>
  internal static unsafe void real_horner_transform(int degree, double* f, double* a)
  {
    // Each scratch array holds degree + 1 doubles; step m writes up to index m + 1, which reaches
    // degree on the last step.
    uint size = (uint)(degree * 8 + 8);
    double* result = (double*)malloc(size);
    double* power = (double*)malloc(size);
    for (int i = 1; i <= degree; i++)
    {
      result[i] = 0d;
    }
    for (int i = 1; i <= degree; i++)
    {
      power[i] = 0d;
    }
    // Starts from the leading coefficient, with the power of a[2] x + a[3] equal to 1.
    result[0] = f[degree];
    power[0] = 1d;
    for (int m = 0; m < degree; m++)
    {
      real_multiply_1(m, power, a[2], a[3]);
      real_multiply_1(m, result, a[0], a[1]);
      double coefficient = f[degree - 1 - m];
      for (int j = 0; j <= m + 1; j++)
      {
        result[j] = power[j] * coefficient + result[j];
      }
    }
    for (int i = 0; i <= degree; i++)
    {
      f[i] = result[i];
    }
    free(power);
    free(result);
  }

  /// <summary>
  /// Complex-coefficient form of real_horner_transform with the same real a. The result and the
  /// power are each kept as real and imaginary arrays, and each coefficient is added as a complex
  /// product with the power. The power's imaginary array stays zero throughout, because a is real.
  /// </summary>
  internal static unsafe void horner_transform(int degree, double* fre, double* fim, double* a)
  {
    uint size = (uint)(degree * 8 + 8);
    double* resultRe = (double*)malloc(size);
    double* powerRe = (double*)malloc(size);
    double* resultIm = (double*)malloc(size);
    double* powerIm = (double*)malloc(size);
    for (int k = 1; k <= degree; k++)
    {
      resultRe[k] = 0d;
    }
    for (int k = 1; k <= degree; k++)
    {
      resultIm[k] = 0d;
    }
    for (int k = 1; k <= degree; k++)
    {
      powerRe[k] = 0d;
    }
    for (int k = 1; k <= degree; k++)
    {
      powerIm[k] = 0d;
    }
    resultRe[0] = fre[degree];
    resultIm[0] = fim[degree];
    powerRe[0] = 1d;
    powerIm[0] = 0d;
    // Step i here matches step m = i - 1 of the real version, so index i is the highest one
    // written.
    for (int i = 1; i <= degree; i++)
    {
      multiply_1(i - 1, powerRe, powerIm, a[2], a[3]);
      multiply_1(i - 1, resultRe, resultIm, a[0], a[1]);
      double coefficientRe = fre[degree - i];
      double coefficientIm = fim[degree - i];
      for (int j = 0; j <= i; j++)
      {
        // The real part of coefficient times power. The imaginary loop below sees the same power
        // values, since neither loop changes powerRe or powerIm.
        resultRe[j] = powerRe[j] * coefficientRe - coefficientIm * powerIm[j] + resultRe[j];
      }
      for (int j = 0; j <= i; j++)
      {
        resultIm[j] = powerIm[j] * coefficientRe + coefficientIm * powerRe[j] + resultIm[j];
      }
    }
    for (int k = 0; k <= degree; k++)
    {
      fre[k] = resultRe[k];
    }
    for (int k = 0; k <= degree; k++)
    {
      fim[k] = resultIm[k];
    }
    free(powerIm);
    free(resultIm);
    free(powerRe);
    free(resultRe);
  }
}
